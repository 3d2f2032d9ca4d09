/*
 * Shared types for the application: process lifecycle states, telemetry events and numeric
 * application identifiers. Event members carry DisplayName attributes that give their wire names,
 * and two also carry BypassDataCollectionCheck. Interfaces add an Init step to singleton services,
 * expose a CompositeDisposable on disposable objects, and give confirmation dialog data a message.
 */
using Application.TORRALIX.Common.Attributes;
using DynamicData.Binding;
using Framework.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO.Compression;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.Versioning;
using System.Windows;
using System.Xml.Serialization;

namespace Application.TORRALIX.Common
{
    public enum ProcessState
    {
        Ready,
        Running,
        Exited,
        Faulted,
        Terminating
    }

    public enum OpenTelemetryEvent
    {
        /// <summary>
        /// Each event's name comes from its DisplayName attribute, not the member name: Startup
        /// maps to "startup".
        /// </summary>
        [Application.TORRALIX.Common.Attributes.DisplayName("startup")]
        Startup,
        /// <summary>
        /// DataOptIn and DataOptOut carry BypassDataCollectionCheck; Startup does not.
        /// </summary>
        [Application.TORRALIX.Common.Attributes.DisplayName("data_opt_in")]
        [Application.TORRALIX.Common.Attributes.BypassDataCollectionCheck]
        DataOptIn,
        [Application.TORRALIX.Common.Attributes.DisplayName("data_opt_out")]
        [Application.TORRALIX.Common.Attributes.BypassDataCollectionCheck]
        DataOptOut
    }

    /// <summary>
    /// Values are explicit and have gaps, so each member keeps its number whatever the order; don't
    /// renumber.
    /// </summary>
    public enum OpenTelemetryAppOid : uint
    {
        Launcher = 0,
        BridgeDesktop = 2,
        BridgeService = 3,
        Router = 4,
        AccessManager = 5,
        DiscoveryServer = 6,
        TestPatterns = 7,
        Remote = 8,
        VirtualInput = 11
    }

    public interface IAutoInitSingletonService : ISingletonService
    {
        void Init();
    }

    public interface ICompositDisposable : IDisposable
    {
        CompositeDisposable Disposables { get; }
    }

    public interface IConfirmationDialogData : IDataDefinition
    {
        string Message { get; set; }
    }
}
