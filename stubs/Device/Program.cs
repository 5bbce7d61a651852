// Stand-in for the Android device: starts the app's launcher activity on the Android stand-in
// (stubs/Android), then reads commands from standard input until none is left or no activity is
// open, and prints the screen after the start and after each command:
//   type ID TEXT   sets that field's text (no TEXT: empty)
//   tap ID         clicks that view (in the open dialog, else on the screen)
//   tap BUTTON     presses the open dialog's button
//   back           closes the dialog, else finishes the top activity
// An exception in a click handler ends the run, as it would crash the app.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content.Res;
using Android.Views;
using Android.Widget;

Assembly app = Assembly.Load("KalkulatorWyplat");
Application.Context.StartActivity(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
Print();
String line;
while (Application.Activities.Count > 0 && (line = Console.ReadLine()) != null)
{
    String[] words = line.Trim().Split(' ', 3);
    String argument = words.Length > 1 ? line.Trim().Substring(words[0].Length + 1) : null;
    Activity top = Application.Activities.Last();
    Dialog dialog = Application.OpenDialog;
    View view = words.Length > 1 ? (dialog != null ? dialog.View : top.ContentView)?.FindViewById<View>(top.Resources.GetIdentifier(words[1], "id")) : null;
    if (words[0] == "back")
    {
        if (dialog != null) { Application.OpenDialog = null; } else { top.Finish(); }
    }
    else if (words[0] == "tap" && dialog != null && view == null && argument == dialog.Button)
    {
        dialog.PressButton();
    }
    else if (words[0] == "tap" && view != null)
    {
        view.PerformClick();
    }
    else if (words[0] == "type" && view is TextView field)
    {
        field.Text = words.Length > 2 ? words[2] : String.Empty;
    }
    else
    {
        Console.WriteLine("? " + line);
        continue;
    }
    Print();
}

void Print()
{
    if (Application.Activities.Count == 0)
    {
        return;
    }
    Activity top = Application.Activities.Last();
    Console.WriteLine("== " + top.Resources.GetText(top.GetType().GetCustomAttribute<ActivityAttribute>().Label));
    PrintViews(top.ContentView, top.Resources);
    if (Application.OpenDialog is Dialog dialog)
    {
        Console.WriteLine(("-- " + dialog.Message).TrimEnd());
        PrintViews(dialog.View, top.Resources);
        Console.WriteLine("[" + dialog.Button + "]");
    }
    Application.OpenedPages.ForEach(page => Console.WriteLine("opened " + page));
    Application.OpenedPages.Clear();
}

void PrintViews(View view, Resources resources)
{
    if (view != null && view.Id != 0)
    {
        String text = view is TextView field ? (field.Text == String.Empty && field.Hint != null ? "[" + field.Hint + "]" : field.Text) : view.ContentDescription;
        Console.WriteLine(resources.GetResourceEntryName(view.Id, "id") + " " + view.GetType().Name + ": " + text);
    }
    if (view is ViewGroup group)
    {
        group.Children.ForEach(child => PrintViews(child, resources));
    }
}
