/*
 * Runs the app's screens as a user would: each test starts the main menu, clicks one of its views
 * to open a screen, fills that screen's fields and clicks its buttons, then checks the dialog or
 * the opened page that results. Open clears the shared activity list, open dialog and opened pages
 * first, so no test sees what an earlier one left.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using KalkulatorWyplat;
using Xunit;

// Each test starts the app from its menu, as the device does; the stand-in's state is shared, so
// the tests of this one class run one after another.
public class AppTests
{
    /// <summary>
    /// The activity started last, which is the one on screen.
    /// </summary>
    static Activity Top => Application.Activities.Last();

    // Starts the app and taps the menu's view; returns the screen that it opened.
    static Activity Open(int menuView)
    {
        // Amounts are formatted with the current culture, so without this a culture with a decimal
        // comma would print 42780,00 and fail the expected texts.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Top and Assert.Single read this list, so entries left by an earlier test would make them
        // see the wrong screen.
        Application.Activities.Clear();
        Application.OpenDialog = null;
        Application.OpenedPages.Clear();
        Application.Context.StartActivity(typeof(MainActivity));
        Top.FindViewById<View>(menuView).PerformClick();
        return Top;
    }

    static void Type(Activity screen, params String[] texts)
    {
        for (int i = 0; i < texts.Length; i++)
        {
            // Field i gets id editText1 + i, so this relies on the generated ids of a screen's
            // fields being consecutive and in order.
            screen.FindViewById<EditText>(Resource.Id.editText1 + i).Text = texts[i];
        }
    }

    static String[] Fields(Activity screen, int count) =>
        Enumerable.Range(Resource.Id.editText1, count).Select(id => screen.FindViewById<EditText>(id).Text).ToArray();

    [Fact]
    public void MenuOpensEachScreenAndTheYearScreenClosesIt()
    {
        Assert.IsType<MiesiacActivity>(Open(Resource.Id.obliczB1));
        Assert.IsType<GodzinyActivity>(Open(Resource.Id.button));
        Assert.IsType<InformationActivity>(Open(Resource.Id.imageView1));
        // Only the year screen is left afterwards, so the menu must be gone once the year screen
        // is opened.
        Open(Resource.Id.resetB1);
        Assert.IsType<RokActivity>(Assert.Single(Application.Activities));
    }

    [Theory]
    [InlineData(new[] { "3000", "500", "1000", "200", "2", "10", "50", "100" }, "6600.00 2100.00 1600.00 80.00 600.00 10430.00 7436.59")]
    [InlineData(new[] { "", "400", "", "", "1", "", "", "50" }, "0.00 200.00 0.00 0.00 0.00 200.00 142.60")]
    public void MonthShowsTheSevenAmountsUntilClosed(String[] fields, String amounts)
    {
        Activity screen = Open(Resource.Id.obliczB1);
        Type(screen, fields);
        screen.FindViewById<Button>(Resource.Id.obliczB1).PerformClick();
        Dialog dialog = Application.OpenDialog;
        // The seven amounts are text views inside the dialog's own view, with ids running from
        // editText01.
        Assert.Equal(amounts, String.Join(" ", Enumerable.Range(Resource.Id.editText01, 7).Select(id => dialog.View.FindViewById<TextView>(id).Text)));
        dialog.PressButton();
        Assert.Null(Application.OpenDialog);
    }

    [Theory]
    [InlineData("100", "30", "Kwota netto za nadgodziny: 377.89")]
    [InlineData("50", "", "Kwota netto za nadgodziny: 142.60")]
    public void OvertimeShowsTheNetAmount(String rodzaj, String diety, String message)
    {
        Activity screen = Open(Resource.Id.button);
        Type(screen, "10", "20", "50", rodzaj, diety);
        screen.FindViewById<Button>(Resource.Id.obliczB1).PerformClick();
        Assert.Equal(message, Application.OpenDialog.Message);
    }

    [Theory]
    [InlineData("5000", "Kwota netto za rok: 42780.00")]
    [InlineData("", "Kwota netto za rok: 0.00")]
    public void YearShowsTheNetAmount(String stawka, String message)
    {
        Activity screen = Open(Resource.Id.resetB1);
        Type(screen, stawka);
        // The click handler shows its dialog before returning, so OpenDialog already holds it on
        // the next line.
        screen.FindViewById<Button>(Resource.Id.obliczB1).PerformClick();
        Assert.Equal(message, Application.OpenDialog.Message);
    }

    // A decimal comma or other text is reported, not read as another number or left to crash.
    [Theory]
    [InlineData(Resource.Id.obliczB1, "1,5")]
    [InlineData(Resource.Id.button, "abc")]
    [InlineData(Resource.Id.resetB1, "5000,5")]
    public void EachScreenReportsANumberItCannotRead(int menuView, String text)
    {
        Activity screen = Open(menuView);
        Type(screen, text);
        screen.FindViewById<Button>(Resource.Id.obliczB1).PerformClick();
        Assert.Equal("Nieprawidłowa liczba", Application.OpenDialog.Message);
    }

    [Theory]
    [InlineData(Resource.Id.obliczB1, 8)]
    [InlineData(Resource.Id.button, 5)]
    [InlineData(Resource.Id.resetB1, 1)]
    public void ResetEmptiesEveryField(int menuView, int count)
    {
        Activity screen = Open(menuView);
        // Puts 7 in every field so that the reset has to empty each one.
        Type(screen, Enumerable.Repeat("7", count).ToArray());
        screen.FindViewById<Button>(Resource.Id.resetB1).PerformClick();
        Assert.All(Fields(screen, count), text => Assert.Equal(String.Empty, text));
    }

    [Fact]
    public void RatingOpensTheWebStorePageWhenNoStoreAppIsThere()
    {
        Open(Resource.Id.imageView1).FindViewById<TextView>(Resource.Id.textView6).PerformClick();
        // The market: intent throws ActivityNotFoundException on this device, so a single opened
        // http page shows that the screen fell back to the web store address.
        Assert.Equal("http://play.google.com/store/apps/details?id=com.companyname.kalkulatorwyplat", Assert.Single(Application.OpenedPages).ToString());
    }
}
