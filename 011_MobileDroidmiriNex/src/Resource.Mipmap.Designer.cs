namespace Mobile.Droid.miriNex {
	
	
	public partial class Resource {
		
		public partial class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Mipmap {
			
			
			// aapt resource value: 0x7f0d0001
			public const int flag_ad = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int flag_ae = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int flag_af = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int flag_ag = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int flag_ai = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int flag_al = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int flag_am = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int flag_ao = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int flag_aq = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int flag_ar = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int flag_as = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int flag_at = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int flag_au = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int flag_aw = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int flag_ax = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int flag_az = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int flag_ba = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int flag_bb = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int flag_bd = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int flag_be = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int flag_bf = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int flag_bg = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int flag_bh = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int flag_bi = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int flag_bj = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int flag_bl = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int flag_bm = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int flag_bn = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int flag_bo = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int flag_bq = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int flag_br = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int flag_bs = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int flag_bt = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int flag_bv = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int flag_bw = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int flag_by = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int flag_bz = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int flag_ca = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int flag_cc = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int flag_cd = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int flag_cf = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int flag_cg = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int flag_ch = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int flag_ci = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int flag_ck = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int flag_cl = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int flag_cm = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int flag_cn = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int flag_co = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int flag_cr = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int flag_cu = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int flag_cv = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int flag_cw = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int flag_cx = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int flag_cy = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int flag_cz = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int flag_de = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int flag_dj = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int flag_dk = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int flag_dm = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int flag_do = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int flag_dz = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int flag_ec = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int flag_ee = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int flag_eg = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int flag_eh = 2131558466;
			
			// aapt resource value: 0x7f0d0043
			public const int flag_emu = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int flag_er = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int flag_es = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int flag_et = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int flag_fi = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int flag_fj = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int flag_fk = 2131558473;
			
			// aapt resource value: 0x7f0d004a
			public const int flag_fm = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int flag_fo = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int flag_fr = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int flag_ga = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int flag_gb = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int flag_gd = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int flag_ge = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int flag_gf = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int flag_gg = 2131558482;
			
			// aapt resource value: 0x7f0d0053
			public const int flag_gh = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int flag_gi = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int flag_gl = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int flag_gm = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int flag_gn = 2131558487;
			
			// aapt resource value: 0x7f0d0058
			public const int flag_gp = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int flag_gq = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int flag_gr = 2131558490;
			
			// aapt resource value: 0x7f0d005b
			public const int flag_gs = 2131558491;
			
			// aapt resource value: 0x7f0d005c
			public const int flag_gt = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int flag_gu = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int flag_gw = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int flag_gy = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int flag_hk = 2131558496;
			
			// aapt resource value: 0x7f0d0061
			public const int flag_hm = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int flag_hn = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int flag_hr = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int flag_ht = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int flag_hu = 2131558501;
			
			// aapt resource value: 0x7f0d0066
			public const int flag_id = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int flag_ie = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int flag_il = 2131558504;
			
			// aapt resource value: 0x7f0d0069
			public const int flag_im = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int flag_in = 2131558506;
			
			// aapt resource value: 0x7f0d006b
			public const int flag_io = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int flag_iq = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int flag_ir = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int flag_is = 2131558510;
			
			// aapt resource value: 0x7f0d006f
			public const int flag_it = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int flag_je = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int flag_jm = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int flag_jo = 2131558514;
			
			// aapt resource value: 0x7f0d0073
			public const int flag_jp = 2131558515;
			
			// aapt resource value: 0x7f0d0074
			public const int flag_ke = 2131558516;
			
			// aapt resource value: 0x7f0d0075
			public const int flag_kg = 2131558517;
			
			// aapt resource value: 0x7f0d0076
			public const int flag_kh = 2131558518;
			
			// aapt resource value: 0x7f0d0077
			public const int flag_ki = 2131558519;
			
			// aapt resource value: 0x7f0d0078
			public const int flag_km = 2131558520;
			
			// aapt resource value: 0x7f0d0079
			public const int flag_kn = 2131558521;
			
			// aapt resource value: 0x7f0d007a
			public const int flag_kp = 2131558522;
			
			// aapt resource value: 0x7f0d007b
			public const int flag_kr = 2131558523;
			
			// aapt resource value: 0x7f0d007c
			public const int flag_kw = 2131558524;
			
			// aapt resource value: 0x7f0d007d
			public const int flag_ky = 2131558525;
			
			// aapt resource value: 0x7f0d007e
			public const int flag_kz = 2131558526;
			
			// aapt resource value: 0x7f0d007f
			public const int flag_la = 2131558527;
			
			// aapt resource value: 0x7f0d0080
			public const int flag_lb = 2131558528;
			
			// aapt resource value: 0x7f0d0081
			public const int flag_lc = 2131558529;
			
			// aapt resource value: 0x7f0d0082
			public const int flag_li = 2131558530;
			
			// aapt resource value: 0x7f0d0083
			public const int flag_lk = 2131558531;
			
			// aapt resource value: 0x7f0d0084
			public const int flag_lr = 2131558532;
			
			// aapt resource value: 0x7f0d0085
			public const int flag_ls = 2131558533;
			
			// aapt resource value: 0x7f0d0086
			public const int flag_lt = 2131558534;
			
			// aapt resource value: 0x7f0d0087
			public const int flag_lu = 2131558535;
			
			// aapt resource value: 0x7f0d0088
			public const int flag_lv = 2131558536;
			
			// aapt resource value: 0x7f0d0089
			public const int flag_ly = 2131558537;
			
			// aapt resource value: 0x7f0d008a
			public const int flag_ma = 2131558538;
			
			// aapt resource value: 0x7f0d008b
			public const int flag_mc = 2131558539;
			
			// aapt resource value: 0x7f0d008c
			public const int flag_md = 2131558540;
			
			// aapt resource value: 0x7f0d008d
			public const int flag_me = 2131558541;
			
			// aapt resource value: 0x7f0d008e
			public const int flag_mf = 2131558542;
			
			// aapt resource value: 0x7f0d008f
			public const int flag_mg = 2131558543;
			
			// aapt resource value: 0x7f0d0090
			public const int flag_mh = 2131558544;
			
			// aapt resource value: 0x7f0d0091
			public const int flag_mk = 2131558545;
			
			// aapt resource value: 0x7f0d0092
			public const int flag_ml = 2131558546;
			
			// aapt resource value: 0x7f0d0093
			public const int flag_mm = 2131558547;
			
			// aapt resource value: 0x7f0d0094
			public const int flag_mn = 2131558548;
			
			// aapt resource value: 0x7f0d0095
			public const int flag_mo = 2131558549;
			
			// aapt resource value: 0x7f0d0096
			public const int flag_mp = 2131558550;
			
			// aapt resource value: 0x7f0d0097
			public const int flag_mq = 2131558551;
			
			// aapt resource value: 0x7f0d0098
			public const int flag_mr = 2131558552;
			
			// aapt resource value: 0x7f0d0099
			public const int flag_ms = 2131558553;
			
			// aapt resource value: 0x7f0d009a
			public const int flag_mt = 2131558554;
			
			// aapt resource value: 0x7f0d009b
			public const int flag_mu = 2131558555;
			
			// aapt resource value: 0x7f0d009c
			public const int flag_mv = 2131558556;
			
			// aapt resource value: 0x7f0d009d
			public const int flag_mw = 2131558557;
			
			// aapt resource value: 0x7f0d009e
			public const int flag_mx = 2131558558;
			
			// aapt resource value: 0x7f0d009f
			public const int flag_my = 2131558559;
			
			// aapt resource value: 0x7f0d00a0
			public const int flag_mz = 2131558560;
			
			// aapt resource value: 0x7f0d00a1
			public const int flag_na = 2131558561;
			
			// aapt resource value: 0x7f0d00a2
			public const int flag_nc = 2131558562;
			
			// aapt resource value: 0x7f0d00a3
			public const int flag_ne = 2131558563;
			
			// aapt resource value: 0x7f0d00a4
			public const int flag_nf = 2131558564;
			
			// aapt resource value: 0x7f0d00a5
			public const int flag_ng = 2131558565;
			
			// aapt resource value: 0x7f0d00a6
			public const int flag_ni = 2131558566;
			
			// aapt resource value: 0x7f0d00a7
			public const int flag_nl = 2131558567;
			
			// aapt resource value: 0x7f0d00a8
			public const int flag_no = 2131558568;
			
			// aapt resource value: 0x7f0d00a9
			public const int flag_np = 2131558569;
			
			// aapt resource value: 0x7f0d00aa
			public const int flag_nr = 2131558570;
			
			// aapt resource value: 0x7f0d00ab
			public const int flag_nu = 2131558571;
			
			// aapt resource value: 0x7f0d00ac
			public const int flag_nz = 2131558572;
			
			// aapt resource value: 0x7f0d00ad
			public const int flag_om = 2131558573;
			
			// aapt resource value: 0x7f0d00ae
			public const int flag_pa = 2131558574;
			
			// aapt resource value: 0x7f0d00af
			public const int flag_pe = 2131558575;
			
			// aapt resource value: 0x7f0d00b0
			public const int flag_pf = 2131558576;
			
			// aapt resource value: 0x7f0d00b1
			public const int flag_pg = 2131558577;
			
			// aapt resource value: 0x7f0d00b2
			public const int flag_ph = 2131558578;
			
			// aapt resource value: 0x7f0d00b3
			public const int flag_pk = 2131558579;
			
			// aapt resource value: 0x7f0d00b4
			public const int flag_pl = 2131558580;
			
			// aapt resource value: 0x7f0d00b5
			public const int flag_pm = 2131558581;
			
			// aapt resource value: 0x7f0d00b6
			public const int flag_pn = 2131558582;
			
			// aapt resource value: 0x7f0d00b7
			public const int flag_pr = 2131558583;
			
			// aapt resource value: 0x7f0d00b8
			public const int flag_ps = 2131558584;
			
			// aapt resource value: 0x7f0d00b9
			public const int flag_pt = 2131558585;
			
			// aapt resource value: 0x7f0d00ba
			public const int flag_pw = 2131558586;
			
			// aapt resource value: 0x7f0d00bb
			public const int flag_py = 2131558587;
			
			// aapt resource value: 0x7f0d00bc
			public const int flag_qa = 2131558588;
			
			// aapt resource value: 0x7f0d00bd
			public const int flag_re = 2131558589;
			
			// aapt resource value: 0x7f0d00be
			public const int flag_ro = 2131558590;
			
			// aapt resource value: 0x7f0d00bf
			public const int flag_rs = 2131558591;
			
			// aapt resource value: 0x7f0d00c0
			public const int flag_ru = 2131558592;
			
			// aapt resource value: 0x7f0d00c1
			public const int flag_rw = 2131558593;
			
			// aapt resource value: 0x7f0d00c2
			public const int flag_sa = 2131558594;
			
			// aapt resource value: 0x7f0d00c3
			public const int flag_sb = 2131558595;
			
			// aapt resource value: 0x7f0d00c4
			public const int flag_sc = 2131558596;
			
			// aapt resource value: 0x7f0d00c5
			public const int flag_sd = 2131558597;
			
			// aapt resource value: 0x7f0d00c6
			public const int flag_se = 2131558598;
			
			// aapt resource value: 0x7f0d00c7
			public const int flag_sg = 2131558599;
			
			// aapt resource value: 0x7f0d00c8
			public const int flag_sh = 2131558600;
			
			// aapt resource value: 0x7f0d00c9
			public const int flag_si = 2131558601;
			
			// aapt resource value: 0x7f0d00ca
			public const int flag_sj = 2131558602;
			
			// aapt resource value: 0x7f0d00cb
			public const int flag_sk = 2131558603;
			
			// aapt resource value: 0x7f0d00cc
			public const int flag_sl = 2131558604;
			
			// aapt resource value: 0x7f0d00cd
			public const int flag_sm = 2131558605;
			
			// aapt resource value: 0x7f0d00ce
			public const int flag_sn = 2131558606;
			
			// aapt resource value: 0x7f0d00cf
			public const int flag_so = 2131558607;
			
			// aapt resource value: 0x7f0d00d0
			public const int flag_sr = 2131558608;
			
			// aapt resource value: 0x7f0d00d1
			public const int flag_ss = 2131558609;
			
			// aapt resource value: 0x7f0d00d2
			public const int flag_st = 2131558610;
			
			// aapt resource value: 0x7f0d00d3
			public const int flag_sv = 2131558611;
			
			// aapt resource value: 0x7f0d00d4
			public const int flag_sx = 2131558612;
			
			// aapt resource value: 0x7f0d00d5
			public const int flag_sy = 2131558613;
			
			// aapt resource value: 0x7f0d00d6
			public const int flag_sz = 2131558614;
			
			// aapt resource value: 0x7f0d00d7
			public const int flag_tc = 2131558615;
			
			// aapt resource value: 0x7f0d00d8
			public const int flag_td = 2131558616;
			
			// aapt resource value: 0x7f0d00d9
			public const int flag_tf = 2131558617;
			
			// aapt resource value: 0x7f0d00da
			public const int flag_tg = 2131558618;
			
			// aapt resource value: 0x7f0d00db
			public const int flag_th = 2131558619;
			
			// aapt resource value: 0x7f0d00dc
			public const int flag_tj = 2131558620;
			
			// aapt resource value: 0x7f0d00dd
			public const int flag_tk = 2131558621;
			
			// aapt resource value: 0x7f0d00de
			public const int flag_tl = 2131558622;
			
			// aapt resource value: 0x7f0d00df
			public const int flag_tm = 2131558623;
			
			// aapt resource value: 0x7f0d00e0
			public const int flag_tn = 2131558624;
			
			// aapt resource value: 0x7f0d00e1
			public const int flag_to = 2131558625;
			
			// aapt resource value: 0x7f0d00e2
			public const int flag_tr = 2131558626;
			
			// aapt resource value: 0x7f0d00e3
			public const int flag_tt = 2131558627;
			
			// aapt resource value: 0x7f0d00e4
			public const int flag_tv = 2131558628;
			
			// aapt resource value: 0x7f0d00e5
			public const int flag_tw = 2131558629;
			
			// aapt resource value: 0x7f0d00e6
			public const int flag_tz = 2131558630;
			
			// aapt resource value: 0x7f0d00e7
			public const int flag_ua = 2131558631;
			
			// aapt resource value: 0x7f0d00e8
			public const int flag_ug = 2131558632;
			
			// aapt resource value: 0x7f0d00e9
			public const int flag_uk = 2131558633;
			
			// aapt resource value: 0x7f0d00ea
			public const int flag_um = 2131558634;
			
			// aapt resource value: 0x7f0d00eb
			public const int flag_us = 2131558635;
			
			// aapt resource value: 0x7f0d00ec
			public const int flag_uy = 2131558636;
			
			// aapt resource value: 0x7f0d00ed
			public const int flag_uz = 2131558637;
			
			// aapt resource value: 0x7f0d00ee
			public const int flag_va = 2131558638;
			
			// aapt resource value: 0x7f0d00ef
			public const int flag_vc = 2131558639;
			
			// aapt resource value: 0x7f0d00f0
			public const int flag_ve = 2131558640;
			
			// aapt resource value: 0x7f0d00f1
			public const int flag_vg = 2131558641;
			
			// aapt resource value: 0x7f0d00f2
			public const int flag_vi = 2131558642;
			
			// aapt resource value: 0x7f0d00f3
			public const int flag_vn = 2131558643;
			
			// aapt resource value: 0x7f0d00f4
			public const int flag_vu = 2131558644;
			
			// aapt resource value: 0x7f0d00f5
			public const int flag_wf = 2131558645;
			
			// aapt resource value: 0x7f0d00f6
			public const int flag_ws = 2131558646;
			
			// aapt resource value: 0x7f0d00f7
			public const int flag_ye = 2131558647;
			
			// aapt resource value: 0x7f0d00f8
			public const int flag_yt = 2131558648;
			
			// aapt resource value: 0x7f0d00f9
			public const int flag_za = 2131558649;
			
			// aapt resource value: 0x7f0d00fa
			public const int flag_zm = 2131558650;
			
			// aapt resource value: 0x7f0d00fb
			public const int flag_zw = 2131558651;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
	}
}
