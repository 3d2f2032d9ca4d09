using System;

namespace Components.UI.Config
{
    /// <summary>
    /// Enumeration containing supported video formats
    /// </summary>
    public enum FormatType : Int32
    {
        // Auto
        PAL_Auto_SDI_HD,        // PALAutoSDIHD =0,
        PAL_Auto_SDI_SD,        // PALAutoSDISD = 1,
        PAL_AUTO_HDMI_PC,       // PALAutoHDMIPC = 2,

        // HD
        PAL_2160p_50_SDI,       // PAL2160p50_SDI = 3,
        PAL_2160p_25psf_SDI,    // PAL2160p25psf_SDI = 4,
        PAL_1080p_50_SDI,       // PAL1080p50_SDI = 5,
        PAL_1080p_SDI,          // PAL1080p_SDI = 6,
        PAL_1080p_Multi,        // PAL1080p_Multi = 7,
        PAL_1080p_24_SDI,       // PAL1080p24_SDI = 8,
        PAL_1080p_24_Multi,     // PAL1080p24_Multi = 9,
        PAL_1080p_25psf_Component,//PAL1080p25psf_Component = 10,
        PAL_1080p_25psf_SDI,    // PAL1080p25psf_SDI = 11,
        PAL_1080p_25psf_Multi,  // PAL1080p25psf_Multi = 12,
        PAL_1080i_Component,    // PAL1080i_Component = 13,
        PAL_1080i_SDI,          // PAL1080i_SDI = 14,
        PAL_1080i_Multi,        // PAL1080i_Multi = 15,
        PAL_720_Component,      // PAL720_Component = 16,
        PAL_720_SDI,            // PAL720_SDI = 17,
        PAL_720_Multi,          // PAL720_Multi = 18,
        PAL_720_25_SDI,         // PAL720_25_SDI = 19,
        PAL_720_25_Multi,       // PAL720_25_Multi = 20,
        PAL_720_25_Component,   // PAL720_25_Component = 21,
        PAL_720_24_SDI,         // PAL720_24_SDI = 22,
        PAL_720_24_Multi,       // PAL720_24_Multi = 23,
        PAL_720_24_Component,   // PAL720_24_Component = 24,

        // SD
        PAL_576p_16_9_SDI,      // PAL576p_16_9_SDI = 25,
        PAL_576p_4_3_SDI,       // PAL576p_4_3_SDI = 26,
        PAL_576_16_9_Component, // PAL576_16_9_Component = 27,
        PAL_576_16_9_SDI,       // PAL576_16_9_SDI = 28,
        PAL_576_16_9_YC,        // PAL576_16_9_YC = 29,
        PAL_576_16_9_Composite, // PAL576_16_9_Composite = 30,
        PAL_576_16_9_MultiComponent,//PAL576_16_9_MultiComponent = 31,
        PAL_576_16_9_MultiYC,   // PAL576_16_9_MultiYC = 32,
        PAL_576_4_3_Component,  // PAL576_4_3_Component = 33,
        PAL_576_4_3_SDI,        // PAL576_4_3_SDI = 34,
        PAL_576_4_3_YC,         // PAL576_4_3_YC = 35,
        PAL_576_4_3_Composite,  // PAL576_4_3_Composite = 36,
        PAL_576_4_3_MultiComponent,//PAL576_4_3_MultiComponent = 37,
        PAL_576_4_3_MultiYC,    // PAL576_4_3_MultiYC = 38,

        /* NTSC Formats */
        // Auto
        NTSC_Auto_SDI_HD,       // NTSCAutoSDIHD = 39,
        NTSC_Auto_SDI_SD,       // NTSCAutoSDISD = 40,
        NTSC_AUTO_HDMI_PC,      // NTSCAutoHDMIPC = 41,

        // HD
        NTSC_2160p_60_SDI,      // NTSC2160p60_SDI = 42,
        NTSC_2160p_30psf_SDI,   // NTSC2160p30psf_SDI = 43,
        NTSC_1080p_60_SDI,      // NTSC1080p60_SDI = 44,
        NTSC_1080p_SDI,         // NTSC1080p_SDI = 45,
        NTSC_1080p_Multi,       // NTSC1080p_Multi = 46,
        NTSC_1080p_24_SDI,      // NTSC1080p24_SDI = 47,
        NTSC_1080p_24_Multi,    // NTSC1080p24_Multi = 48,
        NTSC_1080p_24psf_SDI,   // NTSC1080p24psf_SDI = 49,
        NTSC_1080p_24psf_Multi, // NTSC1080p24psf_Multi = 50,
        NTSC_1080p_24psf_Component,//NTSC1080p24psf_Component = 51,
        NTSC_1080p_30psf_Component,//NTSC1080p30psf_Component = 52,
        NTSC_1080p_30psf_SDI,   // NTSC1080p30psf_SDI = 53,
        NTSC_1080p_30psf_Multi, // NTSC1080p30psf_Multi = 54,
        NTSC_1080i_Component,   // NTSC1080i_Component = 55,
        NTSC_1080i_SDI,         // NTSC1080i_SDI = 56,
        NTSC_1080i_Multi,       // NTSC1080i_Multi = 57,
        NTSC_720_Component,     // NTSC720_Component = 58,
        NTSC_720_SDI,           // NTSC720_SDI = 59,
        NTSC_720_Multi,         // NTSC720_Multi = 60,
        NTSC_720_30_SDI,        // NTSC720_30_SDI = 61,
        NTSC_720_30_Multi,      // NTSC720_30_Multi = 62,
        NTSC_720_30_Component,  // NTSC720_30_Component = 63,
        NTSC_720_24_SDI,        // NTSC720_24_SDI = 64,
        NTSC_720_24_Multi,      // NTSC720_24_Multi = 65,
        NTSC_720_24_Component,  // NTSC720_24_Component = 66,

        // SD
        NTSC_480p_16_9_SDI,     // NTSC480p_16_9_SDI = 67,
        NTSC_480p_4_3_SDI,      // NTSC480p_4_3_SDI = 68,
        NTSC_480_16_9_Component,// NTSC480_16_9_Component = 69,
        NTSC_480_16_9_SDI,      // NTSC480_16_9_SDI = 70,
        NTSC_480_16_9_YC,       // NTSC480_16_9_YC = 71,
        NTSC_480_16_9_Composite,// NTSC480_16_9_Composite = 72,
        NTSC_480_16_9_MultiComponent,//NTSC480_16_9_MultiComponent = 73,
        NTSC_480_16_9_MultiYC,  // NTSC480_16_9_MultiYC = 74,
        NTSC_480_4_3_Component, // NTSC480_4_3_Component = 75,
        NTSC_480_4_3_SDI,       // NTSC480_4_3_SDI = 76,
        NTSC_480_4_3_YC,        // NTSC480_4_3_YC = 77,
        NTSC_480_4_3_Composite, // NTSC480_4_3_Composite = 78,
        NTSC_480_4_3_MultiComponent,//NTSC480_4_3_MultiComponent = 79,
        NTSC_480_4_3_MultiYC,   // NTSC480_4_3_MultiYC = 80,

        /* Special Formats */
        Alpha,                  // Alpha = 81,
        /// <summary>
        /// Count is the number of real formats, not a format, and must stay last.
        /// </summary>
        Count                   // Count = 82
    }
}
