/*
 * Declares a resource accessor class whose ResourceManager and Culture properties return null, and
 * whose Culture setter keeps nothing.
 */
namespace Order.Common.Properties
{
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal partial class Resources
	{
		private static object resourceMan;
		private static object resourceCulture;
		internal Resources()
		{
		}
		/// <summary>
		/// EditorBrowsable Advanced only hides this property from default editor listings; it does
		/// not restrict access.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				return default(global::System.Resources.ResourceManager);
			}
		}
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return default(global::System.Globalization.CultureInfo);
			}
			set
			{
			}
		}
	}
}
