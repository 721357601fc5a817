/*
 * Looks up localized strings from the embedded resource set
 * Pridelia.Notifications.IfcExtensibleNotif in this assembly. A single ResourceManager is created
 * on first use and then reused for every lookup. The settable Culture is passed to each lookup,
 * and when it is left null the current UI culture decides which translation is returned.
 * NoTypesFound supplies the label the Setting dropdown shows, and checks for, when no export
 * configurations are found.
 */
namespace Pridelia.Notifications
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class IfcExtensibleNotif {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IfcExtensibleNotif() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created only on the first read; every later read returns the
                // cached instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pridelia.Notifications.IfcExtensibleNotif", typeof(IfcExtensibleNotif).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // The new value applies to every later lookup through this class, and null falls
                // back to the thread's CurrentUICulture.
                resourceCulture = value;
            }
        }
        
        internal static string NoTypesFound {
            get {
                // ResourceManager.GetString returns null when the key is absent for every culture
                // it checks.
                return ResourceManager.GetString("NoTypesFound", resourceCulture);
            }
        }
    }
}
