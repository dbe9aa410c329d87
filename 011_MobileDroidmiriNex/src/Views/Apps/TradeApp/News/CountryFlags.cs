/*
 * Maps locale names and country codes to Android mipmap resource ids for flag icons. It uses two
 * fixed lookup tables that are built once, when the class is first used, and only read afterwards.
 * A caller passes a culture name such as "de-DE" or a country code such as "DE" and gets back an
 * int resource id to set on an image view, or calls GetAllCountryCodes to list every code the
 * country table knows. A key missing from the table makes the lookup throw rather than return a
 * default, so callers must pass keys that are in the table or handle the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    /// <summary>
    /// Static holder with no instance state: both tables are static readonly and nothing in the
    /// class adds to or removes from them, so each result depends only on the key passed in.
    /// </summary>
    public static class CountryFlags
    {
        /// <summary>
        /// Culture-name table keyed by full names like "en-US", not by language alone, so "en-GB"
        /// or "en" is not found and the lookup throws. Keys use the default ordinal, case-sensitive
        /// comparison, so "EN-US" also misses. Some keys are not language-region pairs: "zh-Hans"
        /// names only a script and "sr-Latn-RS" has three parts, so callers must pass those exact
        /// strings. Several cultures share one icon: "en-US" gives flag_gb, and both "ru-RU" and
        /// "sah-RU" give flag_ru.
        /// </summary>
        private static readonly Dictionary<string, int> _imageResourceIdByCultureInfoName = new Dictionary<string, int>
        {
            {"en-US", Resource.Mipmap.flag_gb},
            {"ru-RU", Resource.Mipmap.flag_ru},
            {"pt-PT", Resource.Mipmap.flag_pt},
            {"es-ES", Resource.Mipmap.flag_es},
            {"fr-FR", Resource.Mipmap.flag_fr},
            {"it-IT", Resource.Mipmap.flag_it},
            {"el-GR", Resource.Mipmap.flag_gr},
            {"tr-TR", Resource.Mipmap.flag_tr},
            {"de-DE", Resource.Mipmap.flag_de},
            {"hu-HU", Resource.Mipmap.flag_hu},
            {"pl-PL", Resource.Mipmap.flag_pl},
            {"ko-KR", Resource.Mipmap.flag_kr},
            {"zh-Hans", Resource.Mipmap.flag_cn},
            {"ja-JP", Resource.Mipmap.flag_jp},
            {"vi-VN", Resource.Mipmap.flag_vn},
            {"ar-SA", Resource.Mipmap.flag_sa},
            {"cs-CZ", Resource.Mipmap.flag_cz},
            {"sl-SI", Resource.Mipmap.flag_si},
            {"sk-SK", Resource.Mipmap.flag_sk},
            {"sr-Latn-RS", Resource.Mipmap.flag_rs},
            {"th-TH", Resource.Mipmap.flag_th},
            {"id-ID", Resource.Mipmap.flag_id},
            {"ms-MY", Resource.Mipmap.flag_my},
            {"sah-RU", Resource.Mipmap.flag_ru},
        };

        /// <summary>
        /// Country-code table keyed by upper-case codes, mostly two letters, plus the three-letter
        /// "EMU" entry with its own icon. Lookups are case-sensitive, so "de" misses while "DE"
        /// returns flag_de. "GB" and "UK" are separate keys with separate resources, flag_gb and
        /// flag_uk. Adding a key that already exists makes the initializer's Add throw during type
        /// initialization, which breaks every member of the class, not just that key. Each entry's
        /// resource name must also exist in Resource.Mipmap, or the code will not compile.
        /// </summary>
        private static readonly Dictionary<string, int> _imageResourceIdByCountryCode = new Dictionary<string, int>
        {
            {"EMU", Resource.Mipmap.flag_emu},
            {"AD", Resource.Mipmap.flag_ad},
            {"AE", Resource.Mipmap.flag_ae},
            {"AF", Resource.Mipmap.flag_af},
            {"AG", Resource.Mipmap.flag_ag},
            {"AI", Resource.Mipmap.flag_ai},
            {"AL", Resource.Mipmap.flag_al},
            {"AM", Resource.Mipmap.flag_am},
            {"AO", Resource.Mipmap.flag_ao},
            {"AQ", Resource.Mipmap.flag_aq},
            {"AR", Resource.Mipmap.flag_ar},
            {"AS", Resource.Mipmap.flag_as},
            {"AT", Resource.Mipmap.flag_at},
            {"AU", Resource.Mipmap.flag_au},
            {"AW", Resource.Mipmap.flag_aw},
            {"AX", Resource.Mipmap.flag_ax},
            {"AZ", Resource.Mipmap.flag_az},
            {"BA", Resource.Mipmap.flag_ba},
            {"BB", Resource.Mipmap.flag_bb},
            {"BD", Resource.Mipmap.flag_bd},
            {"BE", Resource.Mipmap.flag_be},
            {"BF", Resource.Mipmap.flag_bf},
            {"BG", Resource.Mipmap.flag_bg},
            {"BH", Resource.Mipmap.flag_bh},
            {"BI", Resource.Mipmap.flag_bi},
            {"BJ", Resource.Mipmap.flag_bj},
            {"BL", Resource.Mipmap.flag_bl},
            {"BM", Resource.Mipmap.flag_bm},
            {"BN", Resource.Mipmap.flag_bn},
            {"BO", Resource.Mipmap.flag_bo},
            {"BQ", Resource.Mipmap.flag_bq},
            {"BR", Resource.Mipmap.flag_br},
            {"BS", Resource.Mipmap.flag_bs},
            {"BT", Resource.Mipmap.flag_bt},
            {"BV", Resource.Mipmap.flag_bv},
            {"BW", Resource.Mipmap.flag_bw},
            {"BY", Resource.Mipmap.flag_by},
            {"BZ", Resource.Mipmap.flag_bz},
            {"CA", Resource.Mipmap.flag_ca},
            {"CC", Resource.Mipmap.flag_cc},
            {"CD", Resource.Mipmap.flag_cd},
            {"CF", Resource.Mipmap.flag_cf},
            {"CG", Resource.Mipmap.flag_cg},
            {"CH", Resource.Mipmap.flag_ch},
            {"CI", Resource.Mipmap.flag_ci},
            {"CK", Resource.Mipmap.flag_ck},
            {"CL", Resource.Mipmap.flag_cl},
            {"CM", Resource.Mipmap.flag_cm},
            {"CN", Resource.Mipmap.flag_cn},
            {"CO", Resource.Mipmap.flag_co},
            {"CR", Resource.Mipmap.flag_cr},
            {"CU", Resource.Mipmap.flag_cu},
            {"CV", Resource.Mipmap.flag_cv},
            {"CW", Resource.Mipmap.flag_cw},
            {"CX", Resource.Mipmap.flag_cx},
            {"CY", Resource.Mipmap.flag_cy},
            {"CZ", Resource.Mipmap.flag_cz},
            {"DE", Resource.Mipmap.flag_de},
            {"DJ", Resource.Mipmap.flag_dj},
            {"DK", Resource.Mipmap.flag_dk},
            {"DM", Resource.Mipmap.flag_dm},
            {"DO", Resource.Mipmap.flag_do},
            {"DZ", Resource.Mipmap.flag_dz},
            {"EC", Resource.Mipmap.flag_ec},
            {"EE", Resource.Mipmap.flag_ee},
            {"EG", Resource.Mipmap.flag_eg},
            {"EH", Resource.Mipmap.flag_eh},
            {"ER", Resource.Mipmap.flag_er},
            {"ES", Resource.Mipmap.flag_es},
            {"ET", Resource.Mipmap.flag_et},
            {"FI", Resource.Mipmap.flag_fi},
            {"FJ", Resource.Mipmap.flag_fj},
            {"FK", Resource.Mipmap.flag_fk},
            {"FM", Resource.Mipmap.flag_fm},
            {"FO", Resource.Mipmap.flag_fo},
            {"FR", Resource.Mipmap.flag_fr},
            {"GA", Resource.Mipmap.flag_ga},
            {"GB", Resource.Mipmap.flag_gb},
            {"GD", Resource.Mipmap.flag_gd},
            {"GE", Resource.Mipmap.flag_ge},
            {"GF", Resource.Mipmap.flag_gf},
            {"GG", Resource.Mipmap.flag_gg},
            {"GH", Resource.Mipmap.flag_gh},
            {"GI", Resource.Mipmap.flag_gi},
            {"GL", Resource.Mipmap.flag_gl},
            {"GM", Resource.Mipmap.flag_gm},
            {"GN", Resource.Mipmap.flag_gn},
            {"GP", Resource.Mipmap.flag_gp},
            {"GQ", Resource.Mipmap.flag_gq},
            {"GR", Resource.Mipmap.flag_gr},
            {"GS", Resource.Mipmap.flag_gs},
            {"GT", Resource.Mipmap.flag_gt},
            {"GU", Resource.Mipmap.flag_gu},
            {"GW", Resource.Mipmap.flag_gw},
            {"GY", Resource.Mipmap.flag_gy},
            {"HK", Resource.Mipmap.flag_hk},
            {"HM", Resource.Mipmap.flag_hm},
            {"HN", Resource.Mipmap.flag_hn},
            {"HR", Resource.Mipmap.flag_hr},
            {"HT", Resource.Mipmap.flag_ht},
            {"HU", Resource.Mipmap.flag_hu},
            {"ID", Resource.Mipmap.flag_id},
            {"IE", Resource.Mipmap.flag_ie},
            {"IL", Resource.Mipmap.flag_il},
            {"IM", Resource.Mipmap.flag_im},
            {"IN", Resource.Mipmap.flag_in},
            {"IO", Resource.Mipmap.flag_io},
            {"IQ", Resource.Mipmap.flag_iq},
            {"IR", Resource.Mipmap.flag_ir},
            {"IS", Resource.Mipmap.flag_is},
            {"IT", Resource.Mipmap.flag_it},
            {"JE", Resource.Mipmap.flag_je},
            {"JM", Resource.Mipmap.flag_jm},
            {"JO", Resource.Mipmap.flag_jo},
            {"JP", Resource.Mipmap.flag_jp},
            {"KE", Resource.Mipmap.flag_ke},
            {"KG", Resource.Mipmap.flag_kg},
            {"KH", Resource.Mipmap.flag_kh},
            {"KI", Resource.Mipmap.flag_ki},
            {"KM", Resource.Mipmap.flag_km},
            {"KN", Resource.Mipmap.flag_kn},
            {"KP", Resource.Mipmap.flag_kp},
            {"KR", Resource.Mipmap.flag_kr},
            {"KW", Resource.Mipmap.flag_kw},
            {"KY", Resource.Mipmap.flag_ky},
            {"KZ", Resource.Mipmap.flag_kz},
            {"LA", Resource.Mipmap.flag_la},
            {"LB", Resource.Mipmap.flag_lb},
            {"LC", Resource.Mipmap.flag_lc},
            {"LI", Resource.Mipmap.flag_li},
            {"LK", Resource.Mipmap.flag_lk},
            {"LR", Resource.Mipmap.flag_lr},
            {"LS", Resource.Mipmap.flag_ls},
            {"LT", Resource.Mipmap.flag_lt},
            {"LU", Resource.Mipmap.flag_lu},
            {"LV", Resource.Mipmap.flag_lv},
            {"LY", Resource.Mipmap.flag_ly},
            {"MA", Resource.Mipmap.flag_ma},
            {"MC", Resource.Mipmap.flag_mc},
            {"MD", Resource.Mipmap.flag_md},
            {"ME", Resource.Mipmap.flag_me},
            {"MF", Resource.Mipmap.flag_mf},
            {"MG", Resource.Mipmap.flag_mg},
            {"MH", Resource.Mipmap.flag_mh},
            {"MK", Resource.Mipmap.flag_mk},
            {"ML", Resource.Mipmap.flag_ml},
            {"MM", Resource.Mipmap.flag_mm},
            {"MN", Resource.Mipmap.flag_mn},
            {"MO", Resource.Mipmap.flag_mo},
            {"MP", Resource.Mipmap.flag_mp},
            {"MQ", Resource.Mipmap.flag_mq},
            {"MR", Resource.Mipmap.flag_mr},
            {"MS", Resource.Mipmap.flag_ms},
            {"MT", Resource.Mipmap.flag_mt},
            {"MU", Resource.Mipmap.flag_mu},
            {"MV", Resource.Mipmap.flag_mv},
            {"MW", Resource.Mipmap.flag_mw},
            {"MX", Resource.Mipmap.flag_mx},
            {"MY", Resource.Mipmap.flag_my},
            {"MZ", Resource.Mipmap.flag_mz},
            {"NA", Resource.Mipmap.flag_na},
            {"NC", Resource.Mipmap.flag_nc},
            {"NE", Resource.Mipmap.flag_ne},
            {"NF", Resource.Mipmap.flag_nf},
            {"NG", Resource.Mipmap.flag_ng},
            {"NI", Resource.Mipmap.flag_ni},
            {"NL", Resource.Mipmap.flag_nl},
            {"NO", Resource.Mipmap.flag_no},
            {"NP", Resource.Mipmap.flag_np},
            {"NR", Resource.Mipmap.flag_nr},
            {"NU", Resource.Mipmap.flag_nu},
            {"NZ", Resource.Mipmap.flag_nz},
            {"OM", Resource.Mipmap.flag_om},
            {"PA", Resource.Mipmap.flag_pa},
            {"PE", Resource.Mipmap.flag_pe},
            {"PF", Resource.Mipmap.flag_pf},
            {"PG", Resource.Mipmap.flag_pg},
            {"PH", Resource.Mipmap.flag_ph},
            {"PK", Resource.Mipmap.flag_pk},
            {"PL", Resource.Mipmap.flag_pl},
            {"PM", Resource.Mipmap.flag_pm},
            {"PN", Resource.Mipmap.flag_pn},
            {"PR", Resource.Mipmap.flag_pr},
            {"PS", Resource.Mipmap.flag_ps},
            {"PT", Resource.Mipmap.flag_pt},
            {"PW", Resource.Mipmap.flag_pw},
            {"PY", Resource.Mipmap.flag_py},
            {"QA", Resource.Mipmap.flag_qa},
            {"RE", Resource.Mipmap.flag_re},
            {"RO", Resource.Mipmap.flag_ro},
            {"RS", Resource.Mipmap.flag_rs},
            {"RU", Resource.Mipmap.flag_ru},
            {"RW", Resource.Mipmap.flag_rw},
            {"SA", Resource.Mipmap.flag_sa},
            {"SB", Resource.Mipmap.flag_sb},
            {"SC", Resource.Mipmap.flag_sc},
            {"SD", Resource.Mipmap.flag_sd},
            {"SE", Resource.Mipmap.flag_se},
            {"SG", Resource.Mipmap.flag_sg},
            {"SH", Resource.Mipmap.flag_sh},
            {"SI", Resource.Mipmap.flag_si},
            {"SJ", Resource.Mipmap.flag_sj},
            {"SK", Resource.Mipmap.flag_sk},
            {"SL", Resource.Mipmap.flag_sl},
            {"SM", Resource.Mipmap.flag_sm},
            {"SN", Resource.Mipmap.flag_sn},
            {"SO", Resource.Mipmap.flag_so},
            {"SR", Resource.Mipmap.flag_sr},
            {"SS", Resource.Mipmap.flag_ss},
            {"ST", Resource.Mipmap.flag_st},
            {"SV", Resource.Mipmap.flag_sv},
            {"SX", Resource.Mipmap.flag_sx},
            {"SY", Resource.Mipmap.flag_sy},
            {"SZ", Resource.Mipmap.flag_sz},
            {"TC", Resource.Mipmap.flag_tc},
            {"TD", Resource.Mipmap.flag_td},
            {"TF", Resource.Mipmap.flag_tf},
            {"TG", Resource.Mipmap.flag_tg},
            {"TH", Resource.Mipmap.flag_th},
            {"TJ", Resource.Mipmap.flag_tj},
            {"TK", Resource.Mipmap.flag_tk},
            {"TL", Resource.Mipmap.flag_tl},
            {"TM", Resource.Mipmap.flag_tm},
            {"TN", Resource.Mipmap.flag_tn},
            {"TO", Resource.Mipmap.flag_to},
            {"TR", Resource.Mipmap.flag_tr},
            {"TT", Resource.Mipmap.flag_tt},
            {"TV", Resource.Mipmap.flag_tv},
            {"TW", Resource.Mipmap.flag_tw},
            {"TZ", Resource.Mipmap.flag_tz},
            {"UA", Resource.Mipmap.flag_ua},
            {"UG", Resource.Mipmap.flag_ug},
            {"UK", Resource.Mipmap.flag_uk},
            {"UM", Resource.Mipmap.flag_um},
            {"US", Resource.Mipmap.flag_us},
            {"UY", Resource.Mipmap.flag_uy},
            {"UZ", Resource.Mipmap.flag_uz},
            {"VA", Resource.Mipmap.flag_va},
            {"VC", Resource.Mipmap.flag_vc},
            {"VE", Resource.Mipmap.flag_ve},
            {"VG", Resource.Mipmap.flag_vg},
            {"VI", Resource.Mipmap.flag_vi},
            {"VN", Resource.Mipmap.flag_vn},
            {"VU", Resource.Mipmap.flag_vu},
            {"WF", Resource.Mipmap.flag_wf},
            {"WS", Resource.Mipmap.flag_ws},
            {"YE", Resource.Mipmap.flag_ye},
            {"YT", Resource.Mipmap.flag_yt},
            {"ZA", Resource.Mipmap.flag_za},
            {"ZM", Resource.Mipmap.flag_zm},
            {"ZW", Resource.Mipmap.flag_zw},
        };
        
        /// <summary>
        /// Lists the keys of the country-code table only, so culture names such as "en-US" never
        /// appear in the result. With the table above, the result includes "EMU" and both "GB" and
        /// "UK".
        /// </summary>
        public static string[] GetAllCountryCodes()
        {
            // ToArray copies the keys into a new array on every call, so a caller may sort or
            // change the result without touching the table, at the cost of one allocation per
            // call.
            return _imageResourceIdByCountryCode.Keys.ToArray();
        }

        /// <summary>
        /// Returns the flag resource id for an exact country code; for example "FR" gives
        /// Resource.Mipmap.flag_fr. A code that is not in the table surfaces as
        /// ArgumentOutOfRangeException, and a null code makes TryGetValue throw
        /// ArgumentNullException before that line is reached.
        /// </summary>
        public static int GetImageResourceIdByCountryCode(string countryCode)
        {
            // TryGetValue tests for the key and reads its value in one hash lookup, so no separate
            // ContainsKey call is needed.
            if (_imageResourceIdByCountryCode.TryGetValue(countryCode, out var imageResourceId))
            {
                return imageResourceId;
            }

            // Reached only when the code is absent, and there is no fallback icon. A caller
            // showing flags for arbitrary incoming data must catch this or first check the code
            // against GetAllCountryCodes.
            throw new ArgumentOutOfRangeException($"Cannot find flag icon for countryCode {countryCode}");
        }

        /// <summary>
        /// Same pattern as the country-code lookup but against the culture table: "tr-TR" gives
        /// flag_tr, while a bare country code such as "TR" is not a culture key and throws. Null
        /// input throws ArgumentNullException from TryGetValue.
        /// </summary>
        public static int GetImageResourceIdByCultureInfoName(string cultureInfoName)
        {
            if (_imageResourceIdByCultureInfoName.TryGetValue(cultureInfoName, out var imageResourceId))
            {
                return imageResourceId;
            }

            // Thrown for any culture name outside the table, including valid .NET culture names
            // that simply have no entry, such as "en-GB".
            throw new ArgumentOutOfRangeException($"Cannot find flag icon for cultureInfo name {cultureInfoName}");
        }
    }
}
