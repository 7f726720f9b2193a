// Stand-in for Android.Views, Android.Widget and Android.Text: the views that the app's layouts and code create, as
// plain objects that the device shows as text and that the user's acts drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
        }

        internal string IdName { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal virtual string Describe()
        {
            return IdName;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ShowFlags
    {
        Forced = 2
    }

    public enum HideSoftInputFlags
    {
        ImplicitOnly = 1
    }

    public class InputMethodManager
    {
        public bool KeyboardShown { get; private set; }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            KeyboardShown = !KeyboardShown;
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        ClassText = 0x1,
        TextVariationPassword = 0x80
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        internal override string Describe()
        {
            return Text;
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public Android.Text.InputTypes InputType { get; set; }

        public bool IsFocused { get; private set; }

        public bool RequestFocus()
        {
            IsFocused = true;
            return true;
        }

        internal override string Describe()
        {
            return "[" + (InputType.HasFlag(Android.Text.InputTypes.TextVariationPassword) ? new string('*', Text?.Length ?? 0) : Text) + "]";
        }
    }

    public class CheckBox : TextView
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        public Android.Content.Res.ColorStateList ButtonTintList { get; set; }

        internal override string Describe()
        {
            return (Checked ? "[x] " : "[ ] ") + Text;
        }
    }

    public class LinearLayout : View
    {
        internal readonly List<View> Children = new List<View>();

        public LinearLayout(Context context) : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        public void AddView(View child)
        {
            Children.Add(child);
        }

        internal override string Describe()
        {
            return string.Join(" ", Children.Select(c => c.Describe()));
        }
    }

    public class ArrayAdapter
    {
        internal readonly IList Items;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            Items = objects;
        }
    }

    public class AdapterView : View
    {
        public AdapterView(Context context) : base(context)
        {
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position, long id)
            {
                Position = position;
                Id = id;
            }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        ArrayAdapter adapter;

        public ListView(Context context) : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public ArrayAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                for (int i = 0; i < adapter.Items.Count; i++)
                    Device.Print("[list " + IdName + "] " + i + ": " + adapter.Items[i]);
            }
        }

        internal void PerformItemClick(int position)
        {
            if (adapter != null && position >= 0 && position < adapter.Items.Count)
                ItemClick?.Invoke(this, new ItemClickEventArgs(position, position));
        }
    }
}
