// Stand-in for Android (Mono.Android), its AppCompat support library and Google Mobile Ads, none of
// which can be had here: just the members that the app calls. Activities, views and dialogs are
// built from the app's own resources; the device (stubs/Device) and the tests read the state below.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
        // The open activities (the top one last), the open dialog and the pages that intents opened.
        public static List<Activity> Activities = new List<Activity>();
        public static Dialog OpenDialog;
        public static List<Android.Net.Uri> OpenedPages = new List<Android.Net.Uri>();
    }

    public class Activity : Context
    {
        public View ContentView { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.From(this).Inflate(layoutResID, null);

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void Finish() => Application.Activities.Remove(this);
    }

    public class Dialog
    {
        public string Message { get; internal set; }
        public View View { get; internal set; }
        public string Button { get; internal set; }
        internal EventHandler ButtonClick;

        /// <summary>
        /// Only one dialog is tracked, so showing another replaces the first here, while Android
        /// can show several at once.
        /// </summary>
        public void Show() => Application.OpenDialog = this;

        // The button closes the dialog and calls its handler.
        public void PressButton()
        {
            Application.OpenDialog = null;
            ButtonClick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Android.Content
{
    using Android.App;

    public class Context
    {
        public string PackageName => XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Root.Attribute("package").Value;

        public Resources Resources => new Resources(GetType().Assembly);

        public void StartActivity(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            Application.Activities.Add(activity);
            // Here the activity is created and its OnCreate runs before this returns, with a null
            // bundle; Android starts the activity later, after the caller's code has finished.
            activity.OnCreate(null);
        }

        // A view intent opens its page; this device has no store app, so nothing handles market:.
        public void StartActivity(Intent intent)
        {
            // Any action other than view throws here, whereas Android looks for an installed app
            // that handles the intent.
            if (intent.Action != Intent.ActionView || intent.Data.Scheme == "market")
            {
                throw new ActivityNotFoundException();
            }
            Application.OpenedPages.Add(intent.Data);
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public ActivityFlags Flags { get; private set; }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }

    public class ActivityNotFoundException : Exception
    {
    }
}

namespace Android.Content.Res
{
    using Android.Runtime;

    // The app's resources: the ids of its Resource class, and the layout and values files.
    public class Resources
    {
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        readonly Type designer;

        public Resources(Assembly assembly)
        {
            designer = assembly.GetType(assembly.GetCustomAttribute<ResourceDesignerAttribute>().FullName);
        }

        FieldInfo[] Fields(string defType) => designer.GetNestedType(char.ToUpper(defType[0]) + defType.Substring(1)).GetFields();

        // 0 where there is no such resource.
        public int GetIdentifier(string name, string defType) => (int?)Fields(defType).FirstOrDefault(f => f.Name == name)?.GetValue(null) ?? 0;

        public string GetResourceEntryName(int id, string defType) => Fields(defType).First(f => (int)f.GetValue(null) == id).Name;

        public XElement GetLayout(int id) => XDocument.Load(Path.Combine(Folder, "layout", GetResourceEntryName(id, "layout") + ".xml")).Root;

        // "@string/name" is looked up in values/; any other text stands as it is.
        public string GetText(string value)
        {
            if (!value.StartsWith("@string/"))
            {
                return value;
            }
            return Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml")
                .SelectMany(file => XDocument.Load(file).Root.Elements("string"))
                .First(s => "@string/" + (string)s.Attribute("name") == value).Value;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) => FullName = fullName;

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }
        public string ContentDescription { get; set; }
        public event EventHandler Click;

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        public virtual T FindViewById<T>(int id) where T : View => id != 0 && Id == id ? (T)this : null;
    }

    public class ViewGroup : View
    {
        public List<View> Children { get; } = new List<View>();

        public override T FindViewById<T>(int id) =>
            base.FindViewById<T>(id) ?? Children.Select(child => child.FindViewById<T>(id)).FirstOrDefault(view => view != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace AndroidNamespace = "http://schemas.android.com/apk/res/android";
        readonly Resources resources;

        LayoutInflater(Context context) => resources = context.Resources;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root)
        {
            View view = Build(resources.GetLayout(resource));
            root?.Children.Add(view);
            return root ?? view;
        }

        // The tag names the view's class (a library's view by its full Java name); android:id is
        // resolved through the app's Resource class, and any other android: attribute sets the
        // property of that name.
        View Build(XElement element)
        {
            string name = element.Name.LocalName.Split('.').Last();
            Type type = typeof(View).Assembly.GetTypes().Single(t => t.Name == name && typeof(View).IsAssignableFrom(t));
            var view = (View)Activator.CreateInstance(type);
            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == AndroidNamespace))
            {
                string property = attribute.Name.LocalName;
                if (property == "id")
                {
                    view.Id = resources.GetIdentifier(attribute.Value.Split('/').Last(), "id");
                }
                else
                {
                    type.GetProperty(char.ToUpper(property[0]) + property.Substring(1))?.SetValue(view, resources.GetText(attribute.Value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).Children.Add(Build(child));
            }
            return view;
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup
    {
    }

    public class TextView : View
    {
        public string Text { get; set; } = String.Empty;
        public string Hint { get; set; }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class ImageView : View
    {
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string uriString;

        Uri(string uriString) => this.uriString = uriString;

        public static Uri Parse(string uriString) => new Uri(uriString);

        /// <summary>
        /// Gives the text before the first colon, or the whole string when there is none; Android
        /// returns null for a URI without a scheme.
        /// </summary>
        public string Scheme => uriString.Split(':')[0];

        public override string ToString() => uriString;
    }
}

namespace Android.Support.V7.App
{
    using Android.App;

    public class AppCompatActivity : Activity
    {
    }

    public class AlertDialog : Dialog
    {
        public class Builder : IDisposable
        {
            readonly AlertDialog dialog = new AlertDialog();

            /// <summary>
            /// The context is ignored here; Android uses it for the dialog's theme.
            /// </summary>
            public Builder(Context context)
            {
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                dialog.View = view;
                return this;
            }

            /// <summary>
            /// The flag is ignored here: Android keeps a non-cancelable dialog open on back or an
            /// outside touch, but the device's back command closes any dialog.
            /// </summary>
            public Builder SetCancelable(bool cancelable) => this;

            public Builder SetPositiveButton(string text, EventHandler handler)
            {
                dialog.Button = text;
                dialog.ButtonClick = handler;
                return this;
            }

            /// <summary>
            /// Returns the same dialog on every call, while Android builds a new dialog each time
            /// Create is called.
            /// </summary>
            public AlertDialog Create() => dialog;

            public void Dispose()
            {
            }
        }
    }
}

namespace Android.Gms.Ads
{
    // Google Mobile Ads: no ad service here, so a banner loads nothing.
    public class AdView : View
    {
        public void LoadAd(AdRequest request)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}
