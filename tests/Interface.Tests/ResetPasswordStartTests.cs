using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using Xunit;

namespace SybeVan.ImageManager.Interface.Tests
{
    public class ResetPasswordStartTests
    {
        [Fact]
        public void PrintsHeaderFromAssemblyAttributesThenEndsOnItsErrorPath()
        {
            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ResetPasswordStartTests).Assembly.CodeBase).LocalPath),
                "SybeVan.ImageManager.ResetPassword.exe");
            Assembly tool = Assembly.LoadFrom(exe);
            string product = tool.GetCustomAttribute<AssemblyProductAttribute>().Product;
            string copyright = tool.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright;
            Assert.False(string.IsNullOrEmpty(product));

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            string output;
            int exitCode;
            using (Process p = Process.Start(start))
            {
                output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                exitCode = p.ExitCode;
            }

            Assert.Contains(string.Format(" {0} v{1}", product, tool.GetName().Version), output);
            Assert.Contains(" " + copyright, output);
            // As administrator (root) it goes on and fails on the missing Windows system directory; otherwise
            // it stops at the administrator check with ERROR_ELEVATION_REQUIRED (740, of which a Unix exit status keeps
            // the low byte).
            bool admin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            Assert.Equal(admin ? 1 : 740 & 0xFF, exitCode);
            Assert.Contains(admin ? " ERROR:  " : " Access Denied.", output);
        }
    }
}
