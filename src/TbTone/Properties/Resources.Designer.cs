using System.Drawing;

namespace TbTone.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get { return null; }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return null; }
            set { }
        }

        internal static Bitmap addtext16
        {
            get { return null; }
        }

        internal static Bitmap danse
        {
            get { return null; }
        }

        internal static Bitmap liangdu
        {
            get { return null; }
        }

        internal static Bitmap quhongyan
        {
            get { return null; }
        }

        internal static Bitmap RGB
        {
            get { return null; }
        }
    }
}
