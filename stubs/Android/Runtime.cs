// Stand-in for Mono.Android's runtime, Java and the namespaces the app only names: no Java VM stands behind the objects.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
        }

        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Java.IO
{
    static class EmptyNamespace { }
}

namespace Android.Util
{
    static class EmptyNamespace { }
}

namespace Android.Support.V4.App
{
    static class EmptyNamespace { }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }
    }
}
