// Stand-in for the native product-information library that Registration wraps (not available here).
// It holds no registration: the product is unknown and unregistered, a time-limited system whose time
// has run out, and registration can be neither set nor changed.
namespace FrameWork.Versions.Base.CLR
{
    public unsafe struct product_info
    {
        public enum e_product_type
        {
            e_pt_unknown,
            e_pt_xd450_v1,
            e_pt_xd450_v2,
            e_pt_xd40_hdmi,
            e_pt_xd300,
            e_pt_xd400,
            e_pt_three_play_xd425,
            e_pt_three_play_xd480,
            e_pt_xd450,
            e_pt_xd470,
            e_pt_xd455,
            e_pt_xd460,
            e_pt_three_play_xd820,
            e_pt_xd850,
            e_pt_xd870,
            e_pt_xd855,
            e_pt_xd860,
            e_pt_three_play_xd830,
            e_pt_xd8000,
            e_pt_vse2,
            e_pt_vs100,
            e_pt_three_play_3p1,
            e_pt_three_play_pro,
            e_pt_three_play_3p2,
            e_pt_three_play_3p2_sw,
            e_pt_three_play_3p2_pro,
            e_pt_three_play_xd440_hdmi,
            e_pt_xdminisdi,
            e_pt_three_play_minisdi,
            e_pt_tc1,
            e_pt_vmc1,
            e_pt_ndi_xd400,
            e_pt_ndi_record,
            e_pt_ndi_transmit,
            e_pt_ndi_telestrator,
            e_pt_ndi_adobe_cc,
            e_pt_vmc1_in,
            e_pt_vs4000,
            e_pt_vmc1_out,
            e_pt_mds1,
            e_pt_nc1io,
            e_pt_hlc100,
            e_pt_tcminii,
            e_pt_nc1ioip,
            e_pt_tcs,
            e_pt_verdi,
            e_pt_vectar,
            e_pt_selroto_sdi_io,
            e_pt_selroto_2110_io,
            e_pt_tc1_pro,
            e_pt_tccore,
            e_pt_tcelite,
            e_pt_selroto_sdi_io_sw,
            e_pt_selroto_2110_io_sw,
            e_pt_nc2io,
            e_pt_tcminix,
            e_pt_tcminigo,
            e_pt_tcmini_s_sw,
            e_pt_tcnow_s_sw,
            e_pt_tcnow_m_sw,
            e_pt_tcnow_t_sw,
            e_pt_vmc_sw_16,
            e_pt_vmc_sw_16_pa,
            e_pt_vmc_sw_44_pa,
            e_pt_tc410_plus,
            e_pt_verdi_sw,
            e_pt_vectar_sw,
            e_pt_vs4000_sw,
            e_pt_vpcr_sw,
            e_pt_tc_flex_nocs,
            e_pt_selroto_connect_tetra,
        }

        public enum e_product_category
        {
            e_category_tri_caster,
            e_category_tri_caster_upgrade,
            e_category_three_play,
            e_category_vse,
            e_category_talk_show,
            e_category_ndi_connect,
            e_category_ndi_record,
            e_category_ndi_transmit,
            e_category_ndi_telestrator,
            e_category_ndi_adobe_cc,
            e_category_vmc1_in_out,
            e_category_stream_box,
            e_category_hlc101,
        }

        public enum e_product_sku
        {
            e_ps_multistandard,
            e_ps_ntsc,
        }

        public enum e_computer_platform_type
        {
            e_platform_unknown,
            e_win_32_bit,
        }

        public enum e_WELLEDEX_hardware_type
        {
            e_WELLEDEX_hw_unknown,
            e_WELLEDEX_hw_xd850,
            e_WELLEDEX_hw_xd450,
            e_WELLEDEX_hw_xd300,
            e_WELLEDEX_hw_xd40,
            e_WELLEDEX_hw_xd400_sdi,
            e_WELLEDEX_hw_mini_hdmi,
            e_WELLEDEX_hw_vs100,
            e_WELLEDEX_hw_4i4o_3g,
            e_WELLEDEX_hw_8i8o_3g,
            e_WELLEDEX_hw_vs4000,
        }

        public e_product_type product_type;
        public e_product_category product_category;
        public e_product_sku product_sku;
        public e_computer_platform_type computer_platform_type;
        public e_WELLEDEX_hardware_type welledex_hardware_type;
        public fixed char wchar_tSerial_number[32];
        public fixed char wchar_tRegistration_code[32];
        private fixed char m_hardwareId[16];

        /// <summary>
        /// Builds the information in place in the given buffer, for the given category.
        /// </summary>
        public static product_info* Construct(product_info* buffer, e_product_category category)
        {
            *buffer = default;
            buffer->product_category = category;
            return buffer;
        }

        public void Dispose()
        {
        }

        public uint hardware_id() => 0;

        public char* hardware_id_str()
        {
            fixed (char* id = m_hardwareId)
            {
                return id;
            }
        }

        public bool IsRegistered() => false;

        public bool IsDeveloperMode() => false;

        public bool IsAvTestMode() => false;

        public bool IsTimeLimitedSystem() => true;

        public bool TimeLimitedSystemHasExpired() => true;

        public int TimeLimitedHoursLeft() => 0;

        public bool SetRegistrationTimeout(int days) => false;

        public bool NukeRegistration() => false;
    }
}
