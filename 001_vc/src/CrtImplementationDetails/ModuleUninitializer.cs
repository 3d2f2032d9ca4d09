/*
 * Keeps one process-wide stack of cleanup callbacks and runs them when the application domain
 * unloads or the process exits. Callers register through AddHandler on the shared
 * _ModuleUninitializer instance. That instance's constructor subscribes SingletonDomainUnload to
 * both runtime events. Registration and invocation take the same static lock, so a handler cannot
 * be pushed while the stack is being walked. Because the class is a Stack, handlers run in reverse
 * order of registration.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Principal;
using System.Threading;

namespace CrtImplementationDetails
{
    internal class ModuleUninitializer : Stack
    {
        private static object _lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler) {

            // lockTaken is set only when Monitor.Enter actually acquires the lock. The finally
            // block then releases the lock only in that case.
            var lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(_lock, ref lockTaken);
                // The delegate is prepared now so that it can run later inside unload handling
                // without further preparation.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            } finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(_lock);
                }
            }
        }

        [SecurityCritical]
        static  ModuleUninitializer() {
        }

        [SecuritySafeCritical]
        ModuleUninitializer() {

            // One delegate is hooked to both events, so whichever event is raised runs the same
            // walk over the registered handlers.
            EventHandler handler0 = new EventHandler(this.SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler0;
            System.AppDomain.CurrentDomain.ProcessExit += handler0;
        }

        // SingletonDomainUnload(Object source, EventArgs arguments)
        [PrePrepareMethod]
        [SecurityCritical]
        void SingletonDomainUnload(object source, EventArgs arguments) {

            var lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(_lock, ref lockTaken);

                // A Stack enumerates from the top, so if A was added before B, B runs first. If a
                // handler throws, the handlers below it are not invoked. The finally blocks still
                // dispose the enumerator and release the lock.
                var enum0 = GetEnumerator();
                try {
                    while (enum0.MoveNext()) {
                        ((EventHandler)enum0.Current).Invoke(source, arguments);
                    }
                } finally {

                    var scope0 = enum0 as System.IDisposable;
                    if (scope0 != null) {
                        scope0.Dispose();
                    }
                }
            } finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(_lock);
                }
            }
        }
    }

}
