/*
 * Wraps a native product_info record for managed callers and keeps at most one Registration
 * instance in a static field. InitRegistrationObject creates that instance on its first call: the
 * constructor allocates a fixed-size native block and constructs the record in it.
 * GetRegistrationObject then hands out the same instance. Most instance methods read the record
 * through m_productInfo. They either translate native enum values into the managed ProductType,
 * ProductCategory, ZennoNiaHardwareType, ComputerPlatform and ProductSku enums, or forward
 * registration queries and copy native strings into managed ones. RefetchRegistration rebuilds the
 * record in place, and KillRegistrationObject or Dispose frees it, after which those methods have
 * no record to read.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FrameWork.Versions.Base.CLR
{
    /// <summary>
    /// Owns one native product_info block through m_productInfo. The constructor is private, so
    /// instances come only from InitRegistrationObject.
    /// </summary>
    public class Registration : IDisposable
    {
        /// <summary>
        /// Byte count passed to NativeMemory.Alloc for each native block, both in the constructor
        /// and in RefetchRegistration. product_info.Construct writes into that block, so this count
        /// must cover the native record it fills.
        /// </summary>
        private const int ProductInfoSize = 288;

        /// <summary>
        /// Owned pointer to the constructed native record, or null once it has been freed. Every
        /// accessor except PermanentDemo dereferences it without a null check, so they may only be
        /// called while a block is live: after construction or RefetchRegistration, and before
        /// FreeProductInfo, KillRegistrationObject or Dispose.
        /// </summary>
        private unsafe product_info* m_productInfo;

        /// <summary>
        ///  Do not own or delete returned pointer
        ///  Returns a pointer to existing registration or null if no Registration Exists
        /// </summary>
        public static Registration GetRegistrationObject()
        {
            // Returns null until InitRegistrationObject has run, and again after
            // KillRegistrationObject. This getter never creates an instance itself.
            if (m_RegistrationSingleton == null)
            {
                return null;
            }
            return m_RegistrationSingleton;
        }

        /// <summary>
        /// Frees the singleton's native block and clears the static field, so the next
        /// InitRegistrationObject builds a fresh instance. It does not call Dispose. References
        /// obtained earlier still point at the old instance, whose m_productInfo is now null.
        /// m_permanent_demo keeps its value until the next creation.
        /// </summary>
        public static void KillRegistrationObject()
        {
            if (m_RegistrationSingleton != null)
            {
                m_RegistrationSingleton.FreeProductInfo();
                m_RegistrationSingleton = null;
            }
        }
        /// <summary>
        /// Creates the singleton only when none exists. Later calls return the existing instance
        /// and ignore their product argument, so neither the record's category nor the demo flag
        /// changes. Example: calling it with CategoryVSE and then with any other category leaves
        /// PermanentDemo() returning true and the record built for CategoryVSE.
        /// </summary>
        public static Registration InitRegistrationObject(ProductCategory product)
        {
            if (m_RegistrationSingleton == null)
            {
                // The demo flag is decided here, once per creation, purely by whether the
                // requested category is CategoryVSE. RefetchRegistration does not revisit it.
                if (product == FrameWork.Versions.Base.CLR.ProductCategory.CategoryVSE)
                {
                    m_permanent_demo = true;
                }
                else
                {
                    m_permanent_demo = false;
                }
                m_RegistrationSingleton = new Registration(product);
            }
            return m_RegistrationSingleton;
        }

        /// <summary>
        /// Maps a display string back to a ProductType by reflecting over the enum's fields and
        /// comparing Desc_Attr text case-insensitively. The first matching field's name is parsed
        /// into the enum value. Enum member names themselves are never compared, so a string that
        /// matches no description returns Unknown. Example: if a member carries the description
        /// "Abc", the input "ABC" returns that member.
        /// </summary>
        public static ProductType ParseProductType(string productString)
        {
            string text = null;
            FieldInfo[] array = typeof(ProductType).GetFields();

            for (int i = 0; i < array.Length; i++)
            {
                FieldInfo fieldInfo = array[i];
                // Only the first Desc_Attr on a field is used, and inherited attributes are not
                // searched.
                Desc_Attr[] array2 = (Desc_Attr[])fieldInfo.GetCustomAttributes(typeof(Desc_Attr), inherit: false);
                if (array2 != null && array2.Length != 0)
                {
                    text = array2[0].Text;
                }

                if (string.Compare(text, productString, ignoreCase: true) == 0)
                {
                    string name = fieldInfo.Name;
                    // Parsing the matched field's name turns the reflected field back into its
                    // enum value, so no separate lookup table is needed.
                    return (ProductType)Enum.Parse(typeof(ProductType), name);
                }
            }
            // Reached when no description matched, including for an empty input string.
            return FrameWork.Versions.Base.CLR.ProductType.Unknown;
        }

        /// <summary>
        /// Same reflection-based reverse lookup as ParseProductType, over ProductCategory. An
        /// unmatched string falls back to the same category member that ProductCategory() returns
        /// by default, so the result cannot tell an unrecognized string apart from that real
        /// category.
        /// </summary>
        public static ProductCategory ParseProductCategory(string productString)
        {
            string text = null;
            FieldInfo[] array = typeof(ProductCategory).GetFields();

            for (int i = 0; i < array.Length; i++)
            {
                FieldInfo fieldInfo = array[i];
                Desc_Attr[] array2 = (Desc_Attr[])fieldInfo.GetCustomAttributes(typeof(Desc_Attr), inherit: false);
                if (array2 != null && array2.Length != 0)
                {
                    text = array2[0].Text;
                }

                if (string.Compare(text, productString, ignoreCase: true) == 0)
                {
                    string name = fieldInfo.Name;
                    return (ProductCategory)Enum.Parse(typeof(ProductCategory), name);
                }
            }

            return FrameWork.Versions.Base.CLR.ProductCategory.CategoryTriCaster;
        }

        /// <summary>
        /// Replaces the native record with one constructed for the given category, keeping the same
        /// Registration instance, so the singleton reference stays valid. The old block is disposed
        /// and freed first, so pointers into it must not be used afterwards. The demo flag set at
        /// creation is left unchanged.
        /// </summary>
        public unsafe void RefetchRegistration(ProductCategory product)
        {
            // Same teardown as FreeProductInfo: the native Dispose runs before the memory is
            // released. The field is then nulled, so no stale pointer remains if the rebuild below
            // throws.
            if (m_productInfo != null){
                product_info* productInfo = m_productInfo;
                productInfo->Dispose();
                NativeMemory.Free(productInfo);
                m_productInfo = null;
            }

            product_info* ptr = (product_info*)NativeMemory.Alloc((nuint)ProductInfoSize);
            // flag records that ownership of ptr has passed to m_productInfo. If Construct throws,
            // flag stays false and the finally block frees ptr, so the block does not leak and
            // m_productInfo stays null from the teardown above.
            bool flag = false;
            try{
                if (ptr != null){
                    // The managed category is cast to the native enum by its underlying number, so
                    // both enums must keep the same numeric value for each category.
                    m_productInfo = product_info.Construct(ptr, (product_info.e_product_category)product);
                    flag = true;
                }else{
                    m_productInfo = null;
                    flag = true;
                }
            }
            finally{
                if(!flag){
                    NativeMemory.Free(ptr);
                }
            }
        }
        
        /// <summary>
        /// Translates the native product type into the managed ProductType with an explicit table,
        /// because several member names differ between the two enums and the mapping cannot be
        /// derived by name. Any native value without a case returns NotWrappedByClr instead of
        /// throwing. ModelNumber holds an identical table, so a new native value needs a case in
        /// both places.
        /// </summary>
        public unsafe ProductType ProductType()
        {
            switch (m_productInfo->product_type)
            {
                case product_info.e_product_type.e_pt_unknown:
                    return FrameWork.Versions.Base.CLR.ProductType.Unknown;
                case product_info.e_product_type.e_pt_xd450_v1:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD45_v1;
                case product_info.e_product_type.e_pt_xd450_v2:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD45_v2;
                case product_info.e_product_type.e_pt_xd40_hdmi:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD40HDMI;
                case product_info.e_product_type.e_pt_xd300:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD300;
                case product_info.e_product_type.e_pt_xd400:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD410;
                case product_info.e_product_type.e_pt_three_play_xd425:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD425;
                case product_info.e_product_type.e_pt_three_play_xd480:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD480;
                case product_info.e_product_type.e_pt_xd450:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD450;
                case product_info.e_product_type.e_pt_xd470:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD470;
                case product_info.e_product_type.e_pt_xd455:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD455;
                case product_info.e_product_type.e_pt_xd460:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD460;
                case product_info.e_product_type.e_pt_three_play_xd820:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD820;
                case product_info.e_product_type.e_pt_xd850:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD850;
                case product_info.e_product_type.e_pt_xd870:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD870;
                case product_info.e_product_type.e_pt_xd855:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD855;
                case product_info.e_product_type.e_pt_xd860:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD860;
                case product_info.e_product_type.e_pt_three_play_xd830:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD830;
                case product_info.e_product_type.e_pt_xd8000:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXD8000;
                case product_info.e_product_type.e_pt_vse2:
                    return FrameWork.Versions.Base.CLR.ProductType.VSE2;
                case product_info.e_product_type.e_pt_vs100:
                    return FrameWork.Versions.Base.CLR.ProductType.VS100;
                case product_info.e_product_type.e_pt_three_play_3p1:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P1;
                case product_info.e_product_type.e_pt_three_play_pro:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayPro;
                case product_info.e_product_type.e_pt_three_play_3p2:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P2;
                case product_info.e_product_type.e_pt_three_play_3p2_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P2_SW;
                case product_info.e_product_type.e_pt_three_play_3p2_pro:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P2Pro;
                case product_info.e_product_type.e_pt_three_play_xd440_hdmi:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD440HDMI;
                case product_info.e_product_type.e_pt_xdminisdi:
                    return FrameWork.Versions.Base.CLR.ProductType.TCXDMiniSDI;
                case product_info.e_product_type.e_pt_three_play_minisdi:
                    return FrameWork.Versions.Base.CLR.ProductType.ThreePlayMiniSdi;
                case product_info.e_product_type.e_pt_tc1:
                    return FrameWork.Versions.Base.CLR.ProductType.TC1;
                case product_info.e_product_type.e_pt_vmc1:
                    return FrameWork.Versions.Base.CLR.ProductType.VMC1;
                case product_info.e_product_type.e_pt_ndi_xd400:
                    return FrameWork.Versions.Base.CLR.ProductType.NDIXD400;
                case product_info.e_product_type.e_pt_ndi_record:
                    return FrameWork.Versions.Base.CLR.ProductType.NDIRec;
                case product_info.e_product_type.e_pt_ndi_transmit:
                    return FrameWork.Versions.Base.CLR.ProductType.NDITransmit;
                case product_info.e_product_type.e_pt_ndi_telestrator:
                    return FrameWork.Versions.Base.CLR.ProductType.NDITelestrator;
                case product_info.e_product_type.e_pt_ndi_adobe_cc:
                    return FrameWork.Versions.Base.CLR.ProductType.NDIAdobeCC;
                case product_info.e_product_type.e_pt_vmc1_in:
                    return FrameWork.Versions.Base.CLR.ProductType.VMC1IN;
                case product_info.e_product_type.e_pt_vs4000:
                    return FrameWork.Versions.Base.CLR.ProductType.VS4000;
                case product_info.e_product_type.e_pt_vmc1_out:
                    return FrameWork.Versions.Base.CLR.ProductType.VMC1OUT;
                case product_info.e_product_type.e_pt_mds1:
                    return FrameWork.Versions.Base.CLR.ProductType.MDS1;
                case product_info.e_product_type.e_pt_nc1io:
                    return FrameWork.Versions.Base.CLR.ProductType.NC1IO;
                case product_info.e_product_type.e_pt_hlc100:
                    return FrameWork.Versions.Base.CLR.ProductType.HLC100;
                case product_info.e_product_type.e_pt_tcminii:
                    return FrameWork.Versions.Base.CLR.ProductType.TCMini4K;
                case product_info.e_product_type.e_pt_nc1ioip:
                    return FrameWork.Versions.Base.CLR.ProductType.NC1IOIP;
                case product_info.e_product_type.e_pt_tcs:
                    return FrameWork.Versions.Base.CLR.ProductType.TCS;
                case product_info.e_product_type.e_pt_verdi:
                    return FrameWork.Versions.Base.CLR.ProductType.Verdi;
                case product_info.e_product_type.e_pt_vectar:
                    return FrameWork.Versions.Base.CLR.ProductType.Vectar;
                case product_info.e_product_type.e_pt_selroto_sdi_io:
                    return FrameWork.Versions.Base.CLR.ProductType.SELROTO_SDI_IO;
                case product_info.e_product_type.e_pt_selroto_2110_io:
                    return FrameWork.Versions.Base.CLR.ProductType.SELROTO_2110_IO;
                case product_info.e_product_type.e_pt_tc1_pro:
                    return FrameWork.Versions.Base.CLR.ProductType.TC1PRO;
                case product_info.e_product_type.e_pt_tccore:
                    return FrameWork.Versions.Base.CLR.ProductType.TC2CORE;
                case product_info.e_product_type.e_pt_tcelite:
                    return FrameWork.Versions.Base.CLR.ProductType.TC2ELITE;
                case product_info.e_product_type.e_pt_selroto_sdi_io_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.SELROTO_SDI_IO_SW;
                case product_info.e_product_type.e_pt_selroto_2110_io_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.SELROTO_2110_IO_SW;
                case product_info.e_product_type.e_pt_nc2io:
                    return FrameWork.Versions.Base.CLR.ProductType.NC2IO;
                case product_info.e_product_type.e_pt_tcminix:
                    return FrameWork.Versions.Base.CLR.ProductType.TCMINIX;
                case product_info.e_product_type.e_pt_tcminigo:
                    return FrameWork.Versions.Base.CLR.ProductType.TCMINIGO;
                case product_info.e_product_type.e_pt_tcmini_s_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.TCMiniS_SW;
                case product_info.e_product_type.e_pt_tcnow_s_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.TCNOWS_SW;
                case product_info.e_product_type.e_pt_tcnow_m_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.TCNOWM_SW;
                case product_info.e_product_type.e_pt_tcnow_t_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.TCNOWT_SW;
                case product_info.e_product_type.e_pt_vmc_sw_16:
                    return FrameWork.Versions.Base.CLR.ProductType.VMC_SW_16;
                case product_info.e_product_type.e_pt_vmc_sw_16_pa:
                    return FrameWork.Versions.Base.CLR.ProductType.VMC_SW_16_PA;
                case product_info.e_product_type.e_pt_vmc_sw_44_pa:
                    return FrameWork.Versions.Base.CLR.ProductType.VMC_SW_44_PA;
                case product_info.e_product_type.e_pt_tc410_plus:
                    return FrameWork.Versions.Base.CLR.ProductType.TC410PLUS;
                case product_info.e_product_type.e_pt_verdi_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.Verdi_SW;
                case product_info.e_product_type.e_pt_vectar_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.Vectar_SW;
                case product_info.e_product_type.e_pt_vs4000_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.VS4000SW;
                case product_info.e_product_type.e_pt_vpcr_sw:
                    return FrameWork.Versions.Base.CLR.ProductType.VPCR_SW;
                case product_info.e_product_type.e_pt_tc_flex_nocs:
                    return FrameWork.Versions.Base.CLR.ProductType.TCFLEXNOCS;
                case product_info.e_product_type.e_pt_selroto_connect_tetra:
                    return FrameWork.Versions.Base.CLR.ProductType.SELROTO_CONNECT_TETRA;
                // Catches native values that have no managed counterpart in the table above.
                default:
                    return FrameWork.Versions.Base.CLR.ProductType.NotWrappedByClr;
            }
        }
        /// <summary>
        /// Translates the native category into the managed ProductCategory. Unlisted native values
        /// fall back to the first mapped member, the same fallback ParseProductCategory uses, so
        /// callers cannot tell an unmapped category from that one.
        /// </summary>
        public unsafe ProductCategory ProductCategory()
        {
            switch (m_productInfo->product_category)
            {
                case product_info.e_product_category.e_category_tri_caster:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryTriCaster;
                case product_info.e_product_category.e_category_tri_caster_upgrade:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryTriCasterUpgrade;
                case product_info.e_product_category.e_category_three_play:
                    return FrameWork.Versions.Base.CLR.ProductCategory.Category3Play;
                case product_info.e_product_category.e_category_vse:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryVSE;
                case product_info.e_product_category.e_category_talk_show:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryTalkShow;
                case product_info.e_product_category.e_category_ndi_connect:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryNdiConnect;
                case product_info.e_product_category.e_category_ndi_record:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryNdiRecord;
                case product_info.e_product_category.e_category_ndi_transmit:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryNdiTransmit;
                case product_info.e_product_category.e_category_ndi_telestrator:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryNdiTelestrator;
                case product_info.e_product_category.e_category_ndi_adobe_cc:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryNdiAdobeCC;
                case product_info.e_product_category.e_category_vmc1_in_out:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryVMC1InOut;
                case product_info.e_product_category.e_category_stream_box:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryStreamBox;
                case product_info.e_product_category.e_category_hlc101:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryHLC;
                default:
                    return FrameWork.Versions.Base.CLR.ProductCategory.CategoryTriCaster;
            }
        }

        /// <summary>
        /// Builds a display string for the record's product type. It maps the native value to
        /// ProductType with the same table as ProductType(), then returns that member's Desc_Attr
        /// text, or the member name if the member has no such attribute. Example: an unlisted
        /// native value maps to NotWrappedByClr, and the result is that member's description if it
        /// carries one, otherwise the text "NotWrappedByClr".
        /// </summary>
        public unsafe string ModelNumber()
        {
            ProductType productType = m_productInfo->product_type switch
            {
                product_info.e_product_type.e_pt_unknown => FrameWork.Versions.Base.CLR.ProductType.Unknown,
                product_info.e_product_type.e_pt_xd450_v1 => FrameWork.Versions.Base.CLR.ProductType.TCXD45_v1,
                product_info.e_product_type.e_pt_xd450_v2 => FrameWork.Versions.Base.CLR.ProductType.TCXD45_v2,
                product_info.e_product_type.e_pt_xd40_hdmi => FrameWork.Versions.Base.CLR.ProductType.TCXD40HDMI,
                product_info.e_product_type.e_pt_xd300 => FrameWork.Versions.Base.CLR.ProductType.TCXD300,
                product_info.e_product_type.e_pt_xd400 => FrameWork.Versions.Base.CLR.ProductType.TCXD410,
                product_info.e_product_type.e_pt_three_play_xd425 => FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD425,
                product_info.e_product_type.e_pt_three_play_xd480 => FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD480,
                product_info.e_product_type.e_pt_xd450 => FrameWork.Versions.Base.CLR.ProductType.TCXD450,
                product_info.e_product_type.e_pt_xd470 => FrameWork.Versions.Base.CLR.ProductType.TCXD470,
                product_info.e_product_type.e_pt_xd455 => FrameWork.Versions.Base.CLR.ProductType.TCXD455,
                product_info.e_product_type.e_pt_xd460 => FrameWork.Versions.Base.CLR.ProductType.TCXD460,
                product_info.e_product_type.e_pt_three_play_xd820 => FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD820,
                product_info.e_product_type.e_pt_xd850 => FrameWork.Versions.Base.CLR.ProductType.TCXD850,
                product_info.e_product_type.e_pt_xd870 => FrameWork.Versions.Base.CLR.ProductType.TCXD870,
                product_info.e_product_type.e_pt_xd855 => FrameWork.Versions.Base.CLR.ProductType.TCXD855,
                product_info.e_product_type.e_pt_xd860 => FrameWork.Versions.Base.CLR.ProductType.TCXD860,
                product_info.e_product_type.e_pt_three_play_xd830 => FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD830,
                product_info.e_product_type.e_pt_xd8000 => FrameWork.Versions.Base.CLR.ProductType.TCXD8000,
                product_info.e_product_type.e_pt_vse2 => FrameWork.Versions.Base.CLR.ProductType.VSE2,
                product_info.e_product_type.e_pt_vs100 => FrameWork.Versions.Base.CLR.ProductType.VS100,
                product_info.e_product_type.e_pt_three_play_3p1 => FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P1,
                product_info.e_product_type.e_pt_three_play_pro => FrameWork.Versions.Base.CLR.ProductType.ThreePlayPro,
                product_info.e_product_type.e_pt_three_play_3p2 => FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P2,
                product_info.e_product_type.e_pt_three_play_3p2_sw => FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P2_SW,
                product_info.e_product_type.e_pt_three_play_3p2_pro => FrameWork.Versions.Base.CLR.ProductType.ThreePlay3P2Pro,
                product_info.e_product_type.e_pt_three_play_xd440_hdmi => FrameWork.Versions.Base.CLR.ProductType.ThreePlayXD440HDMI,
                product_info.e_product_type.e_pt_xdminisdi => FrameWork.Versions.Base.CLR.ProductType.TCXDMiniSDI,
                product_info.e_product_type.e_pt_three_play_minisdi => FrameWork.Versions.Base.CLR.ProductType.ThreePlayMiniSdi,
                product_info.e_product_type.e_pt_tc1 => FrameWork.Versions.Base.CLR.ProductType.TC1,
                product_info.e_product_type.e_pt_vmc1 => FrameWork.Versions.Base.CLR.ProductType.VMC1,
                product_info.e_product_type.e_pt_ndi_xd400 => FrameWork.Versions.Base.CLR.ProductType.NDIXD400,
                product_info.e_product_type.e_pt_ndi_record => FrameWork.Versions.Base.CLR.ProductType.NDIRec,
                product_info.e_product_type.e_pt_ndi_transmit => FrameWork.Versions.Base.CLR.ProductType.NDITransmit,
                product_info.e_product_type.e_pt_ndi_telestrator => FrameWork.Versions.Base.CLR.ProductType.NDITelestrator,
                product_info.e_product_type.e_pt_ndi_adobe_cc => FrameWork.Versions.Base.CLR.ProductType.NDIAdobeCC,
                product_info.e_product_type.e_pt_vmc1_in => FrameWork.Versions.Base.CLR.ProductType.VMC1IN,
                product_info.e_product_type.e_pt_vs4000 => FrameWork.Versions.Base.CLR.ProductType.VS4000,
                product_info.e_product_type.e_pt_vmc1_out => FrameWork.Versions.Base.CLR.ProductType.VMC1OUT,
                product_info.e_product_type.e_pt_mds1 => FrameWork.Versions.Base.CLR.ProductType.MDS1,
                product_info.e_product_type.e_pt_nc1io => FrameWork.Versions.Base.CLR.ProductType.NC1IO,
                product_info.e_product_type.e_pt_hlc100 => FrameWork.Versions.Base.CLR.ProductType.HLC100,
                product_info.e_product_type.e_pt_tcminii => FrameWork.Versions.Base.CLR.ProductType.TCMini4K,
                product_info.e_product_type.e_pt_nc1ioip => FrameWork.Versions.Base.CLR.ProductType.NC1IOIP,
                product_info.e_product_type.e_pt_tcs => FrameWork.Versions.Base.CLR.ProductType.TCS,
                product_info.e_product_type.e_pt_verdi => FrameWork.Versions.Base.CLR.ProductType.Verdi,
                product_info.e_product_type.e_pt_vectar => FrameWork.Versions.Base.CLR.ProductType.Vectar,
                product_info.e_product_type.e_pt_selroto_sdi_io => FrameWork.Versions.Base.CLR.ProductType.SELROTO_SDI_IO,
                product_info.e_product_type.e_pt_selroto_2110_io => FrameWork.Versions.Base.CLR.ProductType.SELROTO_2110_IO,
                product_info.e_product_type.e_pt_tc1_pro => FrameWork.Versions.Base.CLR.ProductType.TC1PRO,
                product_info.e_product_type.e_pt_tccore => FrameWork.Versions.Base.CLR.ProductType.TC2CORE,
                product_info.e_product_type.e_pt_tcelite => FrameWork.Versions.Base.CLR.ProductType.TC2ELITE,
                product_info.e_product_type.e_pt_selroto_sdi_io_sw => FrameWork.Versions.Base.CLR.ProductType.SELROTO_SDI_IO_SW,
                product_info.e_product_type.e_pt_selroto_2110_io_sw => FrameWork.Versions.Base.CLR.ProductType.SELROTO_2110_IO_SW,
                product_info.e_product_type.e_pt_nc2io => FrameWork.Versions.Base.CLR.ProductType.NC2IO,
                product_info.e_product_type.e_pt_tcminix => FrameWork.Versions.Base.CLR.ProductType.TCMINIX,
                product_info.e_product_type.e_pt_tcminigo => FrameWork.Versions.Base.CLR.ProductType.TCMINIGO,
                product_info.e_product_type.e_pt_tcmini_s_sw => FrameWork.Versions.Base.CLR.ProductType.TCMiniS_SW,
                product_info.e_product_type.e_pt_tcnow_s_sw => FrameWork.Versions.Base.CLR.ProductType.TCNOWS_SW,
                product_info.e_product_type.e_pt_tcnow_m_sw => FrameWork.Versions.Base.CLR.ProductType.TCNOWM_SW,
                product_info.e_product_type.e_pt_tcnow_t_sw => FrameWork.Versions.Base.CLR.ProductType.TCNOWT_SW,
                product_info.e_product_type.e_pt_vmc_sw_16 => FrameWork.Versions.Base.CLR.ProductType.VMC_SW_16,
                product_info.e_product_type.e_pt_vmc_sw_16_pa => FrameWork.Versions.Base.CLR.ProductType.VMC_SW_16_PA,
                product_info.e_product_type.e_pt_vmc_sw_44_pa => FrameWork.Versions.Base.CLR.ProductType.VMC_SW_44_PA,
                product_info.e_product_type.e_pt_tc410_plus => FrameWork.Versions.Base.CLR.ProductType.TC410PLUS,
                product_info.e_product_type.e_pt_verdi_sw => FrameWork.Versions.Base.CLR.ProductType.Verdi_SW,
                product_info.e_product_type.e_pt_vectar_sw => FrameWork.Versions.Base.CLR.ProductType.Vectar_SW,
                product_info.e_product_type.e_pt_vs4000_sw => FrameWork.Versions.Base.CLR.ProductType.VS4000SW,
                product_info.e_product_type.e_pt_vpcr_sw => FrameWork.Versions.Base.CLR.ProductType.VPCR_SW,
                product_info.e_product_type.e_pt_tc_flex_nocs => FrameWork.Versions.Base.CLR.ProductType.TCFLEXNOCS,
                product_info.e_product_type.e_pt_selroto_connect_tetra => FrameWork.Versions.Base.CLR.ProductType.SELROTO_CONNECT_TETRA,
                _ => FrameWork.Versions.Base.CLR.ProductType.NotWrappedByClr,
            };

            // Boxing the value as Enum lets the reflection below find the member by the name that
            // ToString produces.
            Enum @enum = productType;
            // GetMember returns the public members with that name. An empty array skips to the
            // plain-name return below.
            MemberInfo[] member = @enum.GetType().GetMember(@enum.ToString());
            if (member != null && member.Length > 0)
            {
                MemberInfo memberInfo = member[0];
                Type typeFromHandle = typeof(Desc_Attr);
                object[] customAttributes = memberInfo.GetCustomAttributes(typeFromHandle, inherit: false);
                if (customAttributes != null && customAttributes.Length > 0)
                {
                    // Only the first Desc_Attr on the member is used, matching how the Parse
                    // methods read descriptions.
                    Desc_Attr desc_Attr = (Desc_Attr)customAttributes[0];
                    // Keeps this instance reachable until the native field has been read and the
                    // result is ready. The same call appears on the fallback path below.
                    GC.KeepAlive(this);
                    return desc_Attr.Text;
                }
            }

            // Fallback when the member has no description: the enum member name itself.
            string result = @enum.ToString();
            GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// Maps the record's hardware type field to the managed enum. Values outside the listed
        /// cases become NotWrappedByClr.
        /// </summary>
        public unsafe ZennoNiaHardwareType ZennoNiaHardwareType()
        {
            return m_productInfo->welledex_hardware_type switch
            {
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_unknown => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.Unknown,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_xd850 => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.XD850,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_xd450 => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.XD450,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_xd300 => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.XD300,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_xd40 => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.XD40,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_xd400_sdi => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.XD400Sdi,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_mini_hdmi => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.MiniHdmi,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_vs100 => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.VS100,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_4i4o_3g => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.FourInFourOut3g,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_8i8o_3g => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.EightInEightOut3g,
                product_info.e_WELLEDEX_hardware_type.e_WELLEDEX_hw_vs4000 => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.VS4000,
                _ => FrameWork.Versions.Base.CLR.ZennoNiaHardwareType.NotWrappedByClr,
            };
        }
        /// <summary>
        /// Only the unknown and 32-bit native values are matched. Every other native value,
        /// whatever it is, reports Windows_64_bit.
        /// </summary>
        public unsafe ComputerPlatform ComputerPlatform()
        {
            return m_productInfo->computer_platform_type switch
            {
                product_info.e_computer_platform_type.e_platform_unknown => FrameWork.Versions.Base.CLR.ComputerPlatform.Unknown,
                product_info.e_computer_platform_type.e_win_32_bit => FrameWork.Versions.Base.CLR.ComputerPlatform.Windows_32_bit,
                _ => FrameWork.Versions.Base.CLR.ComputerPlatform.Windows_64_bit,
            };
        }
        /// <summary>
        /// Two SKU values have managed counterparts, and any other native value reports Unknown.
        /// </summary>
        public unsafe ProductSku ProductSku()
        {
            switch (m_productInfo->product_sku)
            {
                case product_info.e_product_sku.e_ps_multistandard:
                    return FrameWork.Versions.Base.CLR.ProductSku.Multistandard;
                case product_info.e_product_sku.e_ps_ntsc:
                    return FrameWork.Versions.Base.CLR.ProductSku.Ntsc;
                default:
                    GC.KeepAlive(this);
                    return FrameWork.Versions.Base.CLR.ProductSku.Unknown;
            }
        }
        /// <summary>
        /// Copies the record's serial-number characters into a newly allocated managed string, so
        /// the result stays usable after the native block is freed.
        /// </summary>
        public unsafe string SerialNumber()
        {
            string result = new string(m_productInfo->wchar_tSerial_number);
            GC.KeepAlive(this);
            return result;
        }
        public unsafe string RegistrationCode()
        {
            // Same copy-out pattern as SerialNumber, applied to the registration code characters.
            string result = new string(m_productInfo->wchar_tRegistration_code);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// The U1 marshalling declares a one-byte boolean representation when the result crosses an
        /// interop boundary. Managed callers simply see a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetRegistrationTimeout(int newNumberOfDays)
        {
            // Forwards the day count unchanged, with no range check here, so zero or negative
            // values reach the native record as given. The native result is returned as is.
            bool result = m_productInfo->SetRegistrationTimeout(newNumberOfDays);
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool NukeRegistration()
        {
            // Passes straight through to the native record. This managed instance and its block
            // stay in place afterwards.
            bool result = m_productInfo->NukeRegistration();
            GC.KeepAlive(this);
            return result;
        }

        public unsafe string HardwareId()
        {
            // Text form of the hardware identifier, copied into a managed string like
            // SerialNumber. HardwareIdDword gets the numeric form from a separate native call.
            string result = new string(m_productInfo->hardware_id_str());
            GC.KeepAlive(this);
            return result;
        }

        public unsafe uint HardwareIdDword()
        {
            // Numeric form of the hardware identifier, returned as the native call gives it.
            uint result = m_productInfo->hardware_id();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsRegistered()
        {
            // Like the other query methods, this forwards to the record and uses GC.KeepAlive to
            // keep this instance reachable until the native call has returned.
            bool result = m_productInfo->IsRegistered();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsDeveloperMode()
        {
            bool result = m_productInfo->IsDeveloperMode();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsTimeLimitedSystem()
        {
            // Reports whether the record is time-limited. The expiry state and remaining hours
            // come from the two separate calls below.
            bool result = m_productInfo->IsTimeLimitedSystem();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool TimeLimitedSystemHasExpired()
        {
            bool result = m_productInfo->TimeLimitedSystemHasExpired();
            GC.KeepAlive(this);
            return result;
        }

        public unsafe int TimeLimitedHoursLeft()
        {
            // Returns the native hour count unchanged. This wrapper neither clamps it nor checks
            // it against TimeLimitedSystemHasExpired.
            int result = m_productInfo->TimeLimitedHoursLeft();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsAvTestMode()
        {
            bool result = m_productInfo->IsAvTestMode();
            GC.KeepAlive(this);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool PermanentDemo()
        {
            // Reads only the static flag, not the native record, so it still answers after the
            // block has been freed. The value reflects the category passed when the current or
            // most recent singleton was created.
            return m_permanent_demo;
        }

        /// <summary>
        /// The shared instance handed out by GetRegistrationObject. It is null before
        /// InitRegistrationObject and after KillRegistrationObject.
        /// </summary>
        private static Registration m_RegistrationSingleton = null;
        /// <summary>
        /// Static, so it belongs to the process rather than to an instance. Only
        /// InitRegistrationObject assigns it.
        /// </summary>
        private static bool m_permanent_demo = false;

        /// <summary>
        /// Private, so only InitRegistrationObject creates instances. It follows the same allocate,
        /// then construct, else free sequence as RefetchRegistration, starting from an empty
        /// m_productInfo.
        /// </summary>
        private unsafe  Registration(ProductCategory product)
        {
            product_info* ptr = (product_info*)NativeMemory.Alloc((nuint)ProductInfoSize);
            // Same ownership flag as in RefetchRegistration: if Construct throws, the finally
            // block frees ptr and the exception leaves the constructor, so no instance is
            // returned.
            bool flag = false;
            try{
                if (ptr != null){
                    m_productInfo = product_info.Construct(ptr, (product_info.e_product_category)product);
                    flag = true;
                }
                else{
                    m_productInfo = null;
                    flag = true;
                }
            }
            finally{
                if (!flag){
                    NativeMemory.Free(ptr);
                }
            }
        }

        /// <summary>
        /// Delete all internal memory.
        /// </summary>
        private void ReleaseResources()
        {
            // The managed-dispose path currently does nothing beyond freeing the native block.
            FreeProductInfo();
        }
        /// <summary>
        /// Runs the native record's Dispose before freeing its memory, because the record's own
        /// cleanup must still run on allocated memory. Nulling the field makes repeated calls do
        /// nothing, whether they come from Kill, Dispose or Refetch.
        /// </summary>
        private unsafe void FreeProductInfo()
        {
            if (m_productInfo != null){
                product_info* productInfo = m_productInfo;
                productInfo->Dispose();
                NativeMemory.Free(productInfo);
                m_productInfo = null;
            }
        }
        /// <summary>
        /// Both branches end in FreeProductInfo, so the native block is freed whether disposing is
        /// true or false.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing){
                ReleaseResources();
            }
            else{
                FreeProductInfo();
            }
        }
        /// <summary>
        /// Frees the native block but leaves m_RegistrationSingleton pointing at this instance, so
        /// GetRegistrationObject can still return it; only KillRegistrationObject clears the shared
        /// field. SuppressFinalize tells the runtime not to run a finalizer for this object, since
        /// cleanup has already happened.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
