/*
 * Code-behind for the encoder settings dialog. It closes itself whenever it loses activation. It
 * opens a compatibility check dialog when the view model's command fires. It disables encoder
 * choices in the combo box that the view model reports cannot be used.
 */
using System;
using System.Windows.Controls;
using Application.TORRALIX.Common;
using Application.TORRALIX.Bridge.Common.ViewModels;

namespace Application.TORRALIX.Bridge.UI.Views;

public partial class HXEncoderSettingsDialog : BaseDialog<HXEncoderSettingsViewModel>
{
    public HXEncoderSettingsDialog()
    {
        InitializeComponent();

        ViewModel.CompatibilityCheckCommand.Subscribe(x => 
        {
            // The handler is detached while the compatibility dialog opens, since that dialog
            // taking focus would otherwise raise Deactivated and close this one.
            Deactivated -= HXEncoderSettingsDialog_Deactivated;
            OpenDialog<CompatibilityCheckDialog, CompatibilityCheckViewModel>(App._MainWindow);
            Deactivated += HXEncoderSettingsDialog_Deactivated;
        })
        .AddToDisposables(this);

        // Disable ComboBoxItems that cannot be encoded
        InputsToEncodeComboBox.ItemContainerGenerator.StatusChanged += (sender, e) =>
        {
            // StatusChanged can fire before every container exists, and ContainerFromIndex then
            // returns null, so the pattern check skips those items.
            InputsToEncodeComboBox.Dispatcher.Invoke(() =>
            {
                for (int i = 0; i < InputsToEncodeComboBox.Items.Count; i++)
                {
                    if (InputsToEncodeComboBox.ItemContainerGenerator.ContainerFromIndex(i) is ComboBoxItem item)
                    {
                        var _item = (System.Collections.Generic.KeyValuePair<Common.Data.EInputsToEncode, string>)InputsToEncodeComboBox.Items[i];

                        if (_item.Key != Common.Data.EInputsToEncode.NONE)
                        {
                            // Every choice other than NONE is disabled when there is no compatible
                            // GPU or when none of H264, HEVC and HEVC10 encoding is enabled.
                            if (!ViewModel.HasCompatibleGPU || (!ViewModel.H264Enabled && !ViewModel.HEVCEnabled && !ViewModel.HEVC10EncodingEnabled))
                            {
                                item.IsEnabled = false;
                            }
                        }
                    }
                }
            });
        };

        Deactivated += HXEncoderSettingsDialog_Deactivated;
    }
    private void HXEncoderSettingsDialog_Deactivated(object sender, System.EventArgs e)
    {
        // WPF throws if Close is called while the window is already closing, so any exception here
        // is swallowed.
        try
        {
            Close();
        }
        catch (System.Exception)
        {
        }

    }
}
