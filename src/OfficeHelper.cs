/*
 * Two separate jobs live here: killing every running EXCEL and POWERPNT process, and writing DWORD
 * options under the current user's Office key. Each of the three option methods only supplies a
 * subkey, a value name and a value to SetOption.
 */
using System.Diagnostics;
using Microsoft.Win32;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// Keeps Microsoft Office out of the way of page rendering: ends its running instances and sets
    /// the user's Office options for unattended work.
    /// </summary>
    public static class OfficeHelper
    {
        private const string OfficeKey = @"Software\Microsoft\Office\16.0\";

        public static void ForceKillOfficeInstances()
        {
            foreach (string name in new string[] { "EXCEL", "POWERPNT" })
            {
                foreach (Process p in Process.GetProcessesByName(name))
                {
                    // A process that has already exited or can't be ended throws; the empty catch
                    // skips it so the remaining processes are still killed.
                    try
                    {
                        p.Kill();
                        // The method returns only after each killed process has exited.
                        p.WaitForExit();
                    }
                    catch { }
                }
            }
        }

        public static void StopAlertsAll()
        {
            SetOption(@"Excel\Options", "DisplayAlerts", 0);
        }

        public static void RemoveDesignMode()
        {
            SetOption(@"Excel\Options", "DesignMode", 0);
        }

        public static void AutomatePowerPoint()
        {
            SetOption(@"PowerPoint\Options", "DisableAutomationAlerts", 1);
        }

        private static void SetOption(string subkey, string name, int value)
        {
            // CreateSubKey opens the key or creates it and any missing parents, so the write also
            // works when the key isn't there yet.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(OfficeKey + subkey))
            {
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }
    }
}
