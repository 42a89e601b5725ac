#pragma warning disable 1591

namespace TechnicianHelper {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        
        public App() {
            this.Dispatcher.UnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }
        
        private void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e) {
            System.Windows.MessageBox.Show("Unknown Error Occurred. The Technician Helper requires that the IMClean drivers be installed prior to use. Please ensure that the IMClean Drivers are Installed and functioning. If this error is occuring during a vehicle test, please contact support.", "Unknown Exception", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            System.Environment.Exit(5);
        }
        
        private static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, System.ResolveEventArgs args) {
            Microsoft.Win32.RegistryKey installKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Drew Technologies, Inc.\\BAR-OIS", false);
            if (installKey == null) {
                string requestedName = new System.Reflection.AssemblyName(args.Name).Name;
                if (requestedName != "DT.DAD" && requestedName != "IIMCleanDriver") return null;
                System.Windows.Forms.MessageBox.Show("Contoso Diagnostics Message:\r\nThe IMClean's could not reach your registry or the installation is corrupt. Please reinstalling the IMclean software, or call Technical Support on this issue.", "Process Failure", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                System.Environment.Exit(2);
                return null;
            }
            string installLocation = System.Convert.ToString(installKey.GetValue("InstallLocation"));
            installKey.Close();
            installKey.Dispose();
            System.Reflection.AssemblyName assemblyName = new System.Reflection.AssemblyName(args.Name);
            System.Reflection.Assembly assembly;
            if (assemblyName.Name == "DT.DAD" || assemblyName.Name == "IIMCleanDriver") {
                try {
                    assembly = System.Reflection.Assembly.LoadFile(System.IO.Path.Combine(installLocation, assemblyName.Name + ".dll"));
                } catch (System.Exception) {
                    System.Windows.Forms.MessageBox.Show("Contoso Diagnostics Message:\r\nThe IMClean's drivers must be installed before using this software.\r\nIf this is in error please try reinstalling the IMclean software, or call Technical Support on this issue.", "Process Failure", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    System.Environment.Exit(2);
                    assembly = null;
                }
            } else {
                return null;
            }
            return assembly;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            
            #line 4 "..\..\App.xaml"
            this.StartupUri = new System.Uri("MainWindow.xaml", System.UriKind.Relative);
            
            #line default
            #line hidden
        }
        
        [System.STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public static void Main() {
            TechnicianHelper.App app = new TechnicianHelper.App();
            app.InitializeComponent();
            app.Run();
        }
    }
}

#pragma warning restore 1591
