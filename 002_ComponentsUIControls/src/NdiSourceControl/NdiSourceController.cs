/*
 * Process-wide singleton around one NDI finder handle that lists network and local sources. Init
 * creates the finder once and fills the source table; after Close, refreshes do nothing. Each
 * refresh rebuilds the table, grouping sources by a path parsed from their names. It compares full
 * names with the previous table to raise SourcesAdded and SourcesRemoved. Refreshes run on demand
 * or from the timer started by StartAutoRefresh.
 */
using Framework.UI;
using NewTek;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;
using Timer = System.Timers.Timer;

using static NewTek.NDIlib;

namespace Components.UI.Controls.NdiSourceControl;

public sealed class NdiSourceController
{
    private static readonly Lazy<NdiSourceController> lazy = new Lazy<NdiSourceController>(() => new NdiSourceController());
    private static NdiSourceController _instance => lazy.Value;

    private IntPtr m_ndiFind = IntPtr.Zero;
    private IDisposable? m_timer = null;

    private readonly ConcurrentDictionary<string, List<SourceItem>> m_sources = new ConcurrentDictionary<string, List<SourceItem>>();
    public static event EventHandler<List<SourceItem>>? SourcesAdded;
    public static event EventHandler<List<SourceItem>>? SourcesRemoved;

    private NdiSourceController()
    {
    }

    /// <summary>
    /// A new list of the current pairs; the inner lists are the same objects the table holds.
    /// </summary>
    public static List<KeyValuePair<string, List<SourceItem>>> GetCurrentSources => _instance.m_sources.ToList();

    public static void Init()
    {
        if (_instance.m_ndiFind != IntPtr.Zero)
            return;

        find_create_t createSettings = new find_create_t
        {
            p_groups = IntPtr.Zero,
            show_local_sources = true
        };

        _instance.m_ndiFind = find_create_v2(ref createSettings);
        RefreshSourceList();
    }

    public static void Close()
    {
        if (_instance.m_ndiFind == IntPtr.Zero)
            return;

        find_destroy(_instance.m_ndiFind);
        _instance.m_ndiFind = IntPtr.Zero;
    }

    /// <summary>
    /// Interval is in milliseconds; a second call returns the existing timer and ignores the new
    /// interval. Elapsed runs on a thread-pool thread, so the events can fire off the UI thread.
    /// </summary>
    public static IDisposable StartAutoRefresh(int interval = 250)
    {
        if (_instance.m_timer != null)
            return _instance.m_timer;

        var timer = new Timer(interval);
        _instance.m_timer = timer;
        timer.Elapsed += (s, e) => { RefreshSourceList(); };
        timer.Start();

        return timer;
    }

    /// <summary>
    /// Every exception from the native calls or name parsing is swallowed.
    /// </summary>
    public static void RefreshSourceList()
    {
        try
        {
            refreshSourceList();
        }
        catch { }
    }

    private static void refreshSourceList()
    {
        if (_instance.m_ndiFind == IntPtr.Zero)
            return;

        List<SourceItem> addedItems = new List<SourceItem>();
        // Captured before the clear so that removals can be found by full name.
        var previousItems = _instance.m_sources.Values.SelectMany(x => x).ToList();
        var tmpCpy = previousItems.Select(x => x.FullName).ToList();

        _instance.m_sources.Clear();
        int structSize = Marshal.SizeOf(typeof(source_t));

        uint numSources = 0;
        IntPtr ptrSources = find_get_current_sources(_instance.m_ndiFind, ref numSources);
        List<SourceItem>s = new List<SourceItem>();

        for (int i = 0; i < numSources; i++)
        {
            // Sources form a contiguous native array, so entry i starts at i times the struct
            // size.
            var source = (source_t)Marshal.PtrToStructure(IntPtr.Add(ptrSources, i * structSize), typeof(source_t))!;
            var source_name = Utf8.Utf8ToString(source.p_ndi_name, null)!;
            // For example "Studio (Cam 1)" splits into "Studio " and "Cam 1)", giving path
            // "Studio" and short name "Cam 1". "A (B (C))" gives path "A/B" and short name "C". A
            // name without '(' gets an empty path and keeps the whole name as its short name.
            string[] tree = source_name.Split('(');

            StringBuilder tmpPath = new StringBuilder();
            for (int j = 0; j < tree.Length - 1; j++)
            {
                tmpPath.Append("/");
                tmpPath.Append(tree[j].Trim());
            }

            var tmpShortname = tree[tree.Length - 1].Trim(')').Trim();
            s.Add(new SourceItem
            {
                Path = tmpPath.ToString().TrimStart('/'),
                ShortName = tmpShortname,
                FullName = source_name,
                Source = source
            });
        }

        foreach (var item in s)
        {
            _instance.m_sources.GetOrAdd(item.Path, new List<SourceItem>()).Add(item);
            if (!tmpCpy.Any(x => x.Equals(item.FullName)))
                addedItems.Add(item);
        }

        var currentNames = s.Select(x => x.FullName).ToList();
        var removedItems = previousItems.Where(x => !currentNames.Contains(x.FullName)).ToList();

        // Both events are raised after the table is rebuilt, with the singleton as sender.
        if (addedItems.Count > 0)
            SourcesAdded?.Invoke(_instance, addedItems);

        if (removedItems.Count > 0)
            SourcesRemoved?.Invoke(_instance, removedItems);
    }
}
