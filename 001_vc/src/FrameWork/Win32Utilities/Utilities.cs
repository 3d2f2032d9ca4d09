/*
 * Helpers that write debug text. FrameworkDebugOutput(string) forwards to a two-argument overload
 * with the tag "WPF". UserDebugOutput prints a message only when the given user name fits the
 * current environment user.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace FrameWork.Win32Utilities
{
    // Utilities
    public partial class Utilities
    {
        private static bool? _HasZennoNiaHardware = null;

        // FrameworkDebugOutput(String str)
        public static void FrameworkDebugOutput(string str) {

            FrameworkDebugOutput(str, "WPF");
        }

        // UserDebugOutput(String user, String outp)
        public static void UserDebugOutput(string user, string outp) {

            var username = Environment.GetEnvironmentVariable("username");
            // The message prints if either name is one character or shorter, or if the two names
            // are equal under a case-sensitive comparison. For example, user "x" always prints,
            // while "bob" against "Bob" does not.
            if (username.Length <= 1 || user.Length <= 1 || string.Compare(username, user) == 0) {
                System.Diagnostics.Debug.Print(outp);
            }
        }
    }
}
