/*
 * Runs a network connection test through the VPN service and turns its result into a recommended
 * buffer length. The constructor wires two-way data flow. It pushes ConnectionTestCmd out to the
 * service. It pulls the process state, maximum buffer, test support, unsupported-node list and
 * test result back in. The test result sets RecommendedBufferLength, which in turn fills
 * TestTextBox. The commands switch the test on and off and apply or discard the recommendation,
 * and ResetTestUI clears the result state they share.
 */
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Common;
using Microsoft.Extensions.DependencyInjection;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reactive;
using System.Reactive.Linq;

namespace Application.TORRALIX.Bridge.Common.ViewModels
{
    public class ConnectionTestViewModel : BaseViewModel
    {
        /// <summary>
        /// Prefixed to the unsupported node list only when that list is non-empty.
        /// </summary>
        private const string _bridgeInfoText = "The Bridge software installed on the nodes listed below do not support testing; please update if you wish to include them in your test. (At least one valid external Bridge node is needed to perform a connection test.)\n\n";

        [Reactive]
        public bool HasConnectionTestRequirements { get; set; }

        [Reactive]
        public bool ShowAdvancedSettings { get; set; }

        [Reactive]
        public bool HasTestStarted { get; set; }

        [Reactive]
        public bool HasTestCompleted { get; set; }

        [Reactive]
        public bool IsLowBitrate { get; set; }

        [Reactive]
        public bool IsHighBitrate { get; set; }

        [Reactive]
        public bool IsUltraBitrate { get; set; }

        [Reactive]
        public bool HasUnsupportedConnectionTestNodes { get; set; }

        [Reactive]
        public string ConnectionTestCmd { get; set; }

        [Reactive]
        public string TestTextBox { get; set; }

        [Reactive]
        public string UnsupportedConnectionTestNodesMessage { get; set; }

        [Reactive]
        public uint BufferLength { get; set; }

        [Reactive]
        public uint Bitrate { get; set; }

        [Reactive]
        public uint MaximumBitrate { get; set; }

        [Reactive]
        public uint RecommendedBufferLength { get; set; }

        public ReactiveCommand<Unit, Unit> ToggleConnectionTestStateCommand { get; set; }

        public ReactiveCommand<Unit, Unit> AdvancedSettingsCommand { get; set; }

        public ReactiveCommand<Unit, Unit> ApplyBufferCommand { get; set; }

        public ReactiveCommand<Unit, Unit> CancelBufferCommand { get; set; }

        /// <summary>
        /// Upper bound for RecommendedBufferLength, kept in step with the VPN service.
        /// </summary>
        private uint MaximumBufferLength { get; set; }

        public ConnectionTestViewModel(IServiceProvider serviceProvider)
        {
            Bitrate = 1;
            MaximumBitrate = 1000;

            var vpn = serviceProvider.GetService<VPNService>();

            // WhenAnyValue also emits the current state, so subscribing while the VPN is not
            // running resets the UI at once. Any later stop cancels a running test by sending "0".
            vpn.WhenAnyValue(x => x.ProcessState)
                .Select(x => x == ProcessState.Running)
                .Where(x => !x)
                .Select(x => TimeSpan.Zero)
                .Subscribe(x => 
                {
                    if (HasTestStarted)
                    {
                        HasTestStarted = false;
                        ConnectionTestCmd = "0";
                    }

                    ResetTestUI();
                })
                .AddToDisposables(this);

            vpn.WhenAnyValue(x => x.MaximumBufferLength)
                .Subscribe(x => MaximumBufferLength = x)
                .AddToDisposables(this);

            vpn.WhenAnyValue(x => x.HasConnectionTest)
                .Subscribe(x => HasConnectionTestRequirements = x)
                .AddToDisposables(this);

            vpn.WhenAnyValue(x => x.UnsupportedConnectionTestNodes)
                .Subscribe(x =>
                {
                    UnsupportedConnectionTestNodesMessage = string.IsNullOrEmpty(x) ? string.Empty : _bridgeInfoText + x;

                    HasUnsupportedConnectionTestNodes = !string.IsNullOrEmpty(x);
                })
                .AddToDisposables(this);

            vpn.WhenAnyValue(x => x.ConnectionTestResult)
                .Subscribe(x =>
                {
                    var key = "TotalMaxBufferNeeded";
                    if (!string.IsNullOrEmpty(x) && !string.IsNullOrEmpty(key))
                    {
                        // For a result token such as "TotalMaxBufferNeeded=120ms.", this takes the
                        // text after '=' with its ms suffix trimmed. SingleOrDefault throws if two
                        // tokens carry the key.
                        var resultValue = x.Split(' ').Where(a => a.Contains(key)).SingleOrDefault(s => s.Split('=')[0].Trim() == key)?.Split('=').ElementAtOrDefault(1)?.TrimEnd(@"ms.", StringComparison.CurrentCulture);
                        // The recommendation only rises within one test and is capped. With
                        // recommended 80, result 150 and maximum 100, it becomes 100.
                        if (resultValue != null && uint.TryParse(resultValue, out var result) && result > RecommendedBufferLength)
                            RecommendedBufferLength = result > MaximumBufferLength ? MaximumBufferLength : result;
                    }
                })
                .AddToDisposables(this);

            this.WhenAnyValue(x => x.RecommendedBufferLength)
                .Subscribe(x =>
                {
                    // A reset to 0 leaves the text to ResetTestUI.
                    if (RecommendedBufferLength > 0)
                        TestTextBox = $"Recommended Buffer: {RecommendedBufferLength} ms";
                })
                .AddToDisposables(this);

            // Every change, including the initial value, is copied onto the service's
            // ConnectionTestCmd.
            this.WhenAnyValue(x => x.ConnectionTestCmd)  
                .BindTo(vpn, x => x.ConnectionTestCmd)
                .AddToDisposables(this);

            this.WhenAnyValue(x => x.Bitrate)
                .Subscribe(x =>
                {
                    // Bitrates from 25 to 49 set none of the three flags.
                    IsLowBitrate = x < 25;

                    IsHighBitrate = x >= 50 && x < 75;

                    IsUltraBitrate = x >= 75;
                })
                .AddToDisposables(this);

            ToggleConnectionTestStateCommand.Subscribe(x => 
            {
                HasTestCompleted = false;

                ShowAdvancedSettings = false;

                var ip = string.Empty;

                // Stays 0 when stopping, so a stop sends " 0 60000 1001".
                var bitrate = (uint)0;

                var timer = (uint)1000 * 60;

                var duration = (uint)1000 + 1;

                // Converts megabits to bytes. For example, Bitrate 8 gives 1,000,000.
                if (!HasTestStarted)
                    bitrate = Bitrate * (uint)125000;

                // With ip empty, the command starts with a space, for example " 1000000 60000
                // 1001".
                ConnectionTestCmd = $"{ip} {bitrate} {timer} {duration}";

                HasTestStarted = !HasTestStarted;

                // Only marks completion when stopping a test that produced a recommendation.
                if (!HasTestStarted && RecommendedBufferLength > 0)
                    HasTestCompleted = true;
            })
            .AddToDisposables(this);

            AdvancedSettingsCommand.Subscribe(x => 
            {
                // Advanced settings can't be toggled while a test runs or a result is shown.
                if (HasTestStarted || HasTestCompleted)
                    return;

                ShowAdvancedSettings = !ShowAdvancedSettings;
            })
            .AddToDisposables(this);

            ApplyBufferCommand.Subscribe(x => 
            {
                // Copies the recommendation before ResetTestUI sets it back to 0.
                BufferLength = RecommendedBufferLength;

                ResetTestUI();
            })
            .AddToDisposables(this);

            CancelBufferCommand.Subscribe(x => 
            {
                ResetTestUI();
            })
            .AddToDisposables(this);

            // Raises MaximumBitrate to the fastest interface's Speed in megabits per second. The
            // starting value of 1000 is the floor. Interfaces reporting a negative or small speed
            // leave it unchanged.
            foreach (NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                MaximumBitrate = (long)MaximumBitrate > netInterface.Speed / 1_000_000 ? MaximumBitrate : (uint)(netInterface.Speed / 1_000_000);
            }
        }

        /// <summary>
        /// Clears result state but leaves HasTestStarted and BufferLength untouched.
        /// </summary>
        public void ResetTestUI()
        {
            HasTestCompleted = false;

            ShowAdvancedSettings = false;

            // Setting this to 0 stops the next test's first result from being compared with a
            // stale value.
            RecommendedBufferLength = 0;

            TestTextBox = "";
        }
    }
}
