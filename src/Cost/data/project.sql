-- 项目数据库 (origdb 模板与 dbdll 项目): 每个映射实体一张表, 表名=类名, 列名=属性名
-- sqlite3 x.db < project.sql
BEGIN TRANSACTION;

CREATE TABLE Account (
  acnt_id INTEGER PRIMARY KEY AUTOINCREMENT,
  acnt_num TEXT,
  acnt_bank TEXT,
  acnt_number TEXT
);

CREATE TABLE HtmlOrXmlFace (
  hox_id INTEGER PRIMARY KEY AUTOINCREMENT,
  hox_name TEXT,
  hox_content TEXT
);

CREATE TABLE InitializeAccount (
  inslza_id INTEGER PRIMARY KEY AUTOINCREMENT,
  inslza_money NUMERIC,
  inslza_account INTEGER
);

CREATE TABLE InitializeCasch (
  inslzcs_id INTEGER PRIMARY KEY AUTOINCREMENT,
  inslzcs_money NUMERIC
);

CREATE TABLE InitializePaySingle (
  inslzps_id INTEGER PRIMARY KEY AUTOINCREMENT,
  inslzps_fkid INTEGER,
  inslzps_fktype TEXT,
  inslzps_fknum TEXT,
  inslzps_fkname TEXT,
  inslzps_money NUMERIC,
  inslzps_remark TEXT
);

CREATE TABLE PayMethod (
  pmthd_id INTEGER PRIMARY KEY AUTOINCREMENT,
  pmthd_name TEXT
);

CREATE TABLE ProjectInfo (
  pjif_id INTEGER PRIMARY KEY AUTOINCREMENT,
  pjif_name TEXT,
  pjif_uqid TEXT,
  pjif_unit TEXT,
  pjif_linkmen TEXT,
  pjif_phone TEXT,
  pjif_username TEXT,
  pjif_version TEXT
);

CREATE TABLE Supplier (
  splr_id INTEGER PRIMARY KEY AUTOINCREMENT,
  splr_num TEXT,
  splr_name TEXT,
  splr_hpname TEXT,
  splr_address TEXT,
  splr_linkmen TEXT,
  splr_phone TEXT,
  splr_remark TEXT
);

CREATE TABLE Unit (
  unit_id INTEGER PRIMARY KEY AUTOINCREMENT,
  unit_name TEXT,
  unit_hprem TEXT,
  unit_egname TEXT,
  unit_descrip TEXT
);

CREATE TABLE Machine (
  machine_id INTEGER PRIMARY KEY AUTOINCREMENT,
  machine_num TEXT,
  machine_name TEXT,
  machine_hprem TEXT,
  machine_scfctn TEXT,
  machine_prducer TEXT,
  machine_unit INTEGER
);

CREATE TABLE BrowMachineFather (
  bwmcnf_id INTEGER PRIMARY KEY AUTOINCREMENT,
  bwmcnf_num TEXT,
  bwmcnf_date TEXT,
  bwmcnf_dueman TEXT,
  bwmcnf_money NUMERIC,
  bwmcnf_paied NUMERIC,
  bwmcnf_willpay NUMERIC,
  bwmcnf_remark TEXT,
  bwmcnf_supplier INTEGER,
  bwmcnf_paymethod INTEGER,
  bwmcnf_account INTEGER
);

CREATE TABLE BrowMachineSon (
  bwmcns_id INTEGER PRIMARY KEY AUTOINCREMENT,
  bwmcns_price NUMERIC,
  bwmcns_count NUMERIC,
  bwmcns_startdate TEXT,
  bwmcns_enddate TEXT,
  bwmcns_money NUMERIC,
  bwmcns_remark TEXT,
  bwmcns_father INTEGER,
  bwmcns_machine INTEGER
);

CREATE TABLE ExtenMaster (
  etmst_id INTEGER PRIMARY KEY AUTOINCREMENT,
  etmst_name TEXT,
  etmst_num TEXT,
  etmst_hprem TEXT,
  etmst_linkmen TEXT,
  etmst_phone TEXT,
  etmst_address TEXT,
  etmst_remark TEXT
);

CREATE TABLE ExtenType (
  ettype_id INTEGER PRIMARY KEY AUTOINCREMENT,
  ettype_name TEXT
);

CREATE TABLE ExtenDocument (
  etdoc_id INTEGER PRIMARY KEY AUTOINCREMENT,
  etdoc_num TEXT,
  etdoc_date TEXT,
  etdoc_name TEXT,
  etdoc_descrip TEXT,
  etdoc_checkresult TEXT,
  etdoc_planstart TEXT,
  etdoc_planend TEXT,
  etdoc_realystart TEXT,
  etdoc_realyend TEXT,
  etdoc_price NUMERIC,
  etdoc_count NUMERIC,
  etdoc_money NUMERIC,
  etdoc_alreadypay NUMERIC,
  etdoc_levpay NUMERIC,
  etdoc_remark TEXT,
  etdoc_emster INTEGER,
  etdoc_type INTEGER,
  etdoc_unit INTEGER,
  etdoc_paytype INTEGER,
  etdoc_account INTEGER
);

CREATE TABLE ExtenCharge (
  etcng_id INTEGER PRIMARY KEY AUTOINCREMENT,
  etcng_num TEXT,
  etcng_date TEXT,
  etcng_money NUMERIC,
  etcng_reason TEXT,
  etcng_remark TEXT,
  etcng_doc INTEGER
);

CREATE TABLE Otexpstype (
  otexpstp_id INTEGER PRIMARY KEY AUTOINCREMENT,
  otexpstp_name TEXT
);

CREATE TABLE Otherexpenses (
  otexps_id INTEGER PRIMARY KEY AUTOINCREMENT,
  otexps_num TEXT,
  otexps_date TEXT,
  otexps_money NUMERIC,
  otexps_paied NUMERIC,
  otexps_willpay NUMERIC,
  otexps_men TEXT,
  otexps_remark TEXT,
  otexps_account INTEGER,
  otexps_paymethod INTEGER,
  otexps_supplier INTEGER,
  otexps_type INTEGER
);

CREATE TABLE Singlepayment (
  spy_id INTEGER PRIMARY KEY AUTOINCREMENT,
  spy_num TEXT,
  spy_date TEXT,
  spy_fkid INTEGER,
  spy_fktype TEXT,
  spy_fkname TEXT,
  spy_fknum TEXT,
  spy_money NUMERIC,
  spy_account INTEGER,
  spy_paymethod INTEGER
);

CREATE TABLE Singletaxesfees (
  stf_id INTEGER PRIMARY KEY AUTOINCREMENT,
  stf_num TEXT,
  stf_date TEXT,
  stf_money NUMERIC,
  stf_paymethod INTEGER,
  stf_account INTEGER
);

CREATE TABLE Singlecollection (
  sclct_id INTEGER PRIMARY KEY AUTOINCREMENT,
  sclct_num TEXT,
  sclct_date TEXT,
  sclct_money NUMERIC,
  sclct_paymethod INTEGER,
  sclct_account INTEGER,
  sclct_type INTEGER
);

CREATE TABLE Collectiontype (
  clcttp_id INTEGER PRIMARY KEY AUTOINCREMENT,
  clcttp_name TEXT
);

CREATE TABLE Slip (
  slp_id INTEGER PRIMARY KEY AUTOINCREMENT,
  slp_num TEXT,
  slp_date TEXT,
  spl_money NUMERIC,
  slp_account INTEGER
);

CREATE TABLE Singlerepay (
  srp_id INTEGER PRIMARY KEY AUTOINCREMENT,
  srp_num TEXT,
  srp_date TEXT,
  srp_money NUMERIC,
  srp_rpmen TEXT,
  srp_rptype TEXT,
  srp_paymethod INTEGER,
  srp_account INTEGER
);

CREATE TABLE Singleborrow (
  sbrw_id INTEGER PRIMARY KEY AUTOINCREMENT,
  sbrw_num TEXT,
  sbrw_date TEXT,
  sbrw_money NUMERIC,
  sbrw_brwmen TEXT,
  sbrw_brwtype TEXT,
  sbrw_paymethod INTEGER,
  sbrw_account INTEGER
);

CREATE TABLE Depositslips (
  dtsp_id INTEGER PRIMARY KEY AUTOINCREMENT,
  dtsp_num TEXT,
  dtsp_date TEXT,
  dtsp_money NUMERIC,
  dtsp_account INTEGER
);

CREATE TABLE FixedAssets (
  fixast_id INTEGER PRIMARY KEY AUTOINCREMENT,
  fixast_num TEXT,
  fixast_name TEXT,
  fixast_scfctn TEXT,
  fixast_producer TEXT,
  fixast_unit INTEGER
);

CREATE TABLE PurchaseFixedAssets (
  pcsfa_id INTEGER PRIMARY KEY AUTOINCREMENT,
  pcsfa_num TEXT,
  pcsfa_date TEXT,
  pcsfa_count NUMERIC,
  pcsfa_money NUMERIC,
  pcsfa_paied NUMERIC,
  pcsfa_willpay NUMERIC,
  pcsfa_paymethod INTEGER,
  pcsfa_supplier INTEGER,
  pcsfa_account INTEGER,
  pcsfa_fixast INTEGER
);

CREATE TABLE DepreciationFixAst (
  dptfa_id INTEGER PRIMARY KEY AUTOINCREMENT,
  dptfa_num TEXT,
  dptfa_indate TEXT,
  dptfa_outdate TEXT,
  dptfa_daydown NUMERIC,
  dptfa_count NUMERIC,
  dptfa_alldown NUMERIC,
  dptfa_fixast INTEGER
);

CREATE TABLE Material (
  material_id INTEGER PRIMARY KEY AUTOINCREMENT,
  material_num TEXT,
  material_name TEXT,
  material_scfctn TEXT,
  material_type INTEGER,
  material_unit INTEGER
);

CREATE TABLE MaterialType (
  materialtype_id INTEGER PRIMARY KEY AUTOINCREMENT,
  materialtype_name TEXT
);

CREATE TABLE Storage (
  storage_id INTEGER PRIMARY KEY AUTOINCREMENT,
  storage_name TEXT
);

CREATE TABLE MaterialStorageFather (
  mtrsgf_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrsgf_num TEXT,
  mtrsgf_date TEXT,
  mtrsgf_money NUMERIC,
  mtrsgf_paied NUMERIC,
  mtrsgf_willpay NUMERIC,
  mtrsgf_paymethod INTEGER,
  mtrsgf_supplier INTEGER,
  mtrsgf_account INTEGER
);

CREATE TABLE MaterialReturnFather (
  mtrrtf_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrrtf_num TEXT,
  mtrrtf_date TEXT,
  mtrrtf_money NUMERIC,
  mtrrtf_paied NUMERIC,
  mtrrtf_willpay NUMERIC,
  mtrrtf_paymethod INTEGER,
  mtrrtf_supplier INTEGER,
  mtrrtf_account INTEGER
);

CREATE TABLE MaterialLibraryFather (
  mtrlbrf_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrlbrf_num TEXT,
  mtrlbrf_date TEXT
);

CREATE TABLE MaterialBrokenFather (
  mtrbrkf_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrbrkf_num TEXT,
  mtrbrkf_date TEXT
);

CREATE TABLE MaterialStorageSon (
  mtrsgson_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrsgson_count NUMERIC,
  mtrsgson_price NUMERIC,
  mtrsgson_money NUMERIC,
  mtrsgson_material INTEGER,
  mtrsgson_storage INTEGER,
  mtrsgson_father INTEGER
);

CREATE TABLE MaterialReturnSon (
  mtrrtson_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrrtson_count NUMERIC,
  mtrrtson_price NUMERIC,
  mtrrtson_money NUMERIC,
  mtrrtson_material INTEGER,
  mtrrtson_storage INTEGER,
  mtrrtson_father INTEGER
);

CREATE TABLE MaterialLibrarySon (
  mtrlbrson_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrlbrson_count NUMERIC,
  mtrlbrson_material INTEGER,
  mtrlbrson_storage INTEGER,
  mtrlbrson_father INTEGER
);

CREATE TABLE MaterialBrokenSon (
  mtrbrkson_id INTEGER PRIMARY KEY AUTOINCREMENT,
  mtrbrkson_count NUMERIC,
  mtrbrkson_material INTEGER,
  mtrbrkson_storage INTEGER,
  mtrbrkson_father INTEGER
);

CREATE TABLE Worker (
  wk_id INTEGER PRIMARY KEY AUTOINCREMENT,
  wk_num TEXT,
  wk_name TEXT,
  wk_hprem TEXT,
  wk_phone TEXT,
  wk_address TEXT,
  wk_skill TEXT,
  wk_record TEXT,
  wk_remark TEXT,
  wk_paytype INTEGER
);

CREATE TABLE PayType (
  paytp_id INTEGER PRIMARY KEY AUTOINCREMENT,
  paytp_typ TEXT
);

CREATE TABLE WorkerLoad (
  wlod_id INTEGER PRIMARY KEY AUTOINCREMENT,
  wlod_date TEXT,
  wlod_wkday NUMERIC,
  wlod_wkpay NUMERIC,
  wlod_worker INTEGER
);

CREATE TABLE WorkerMounthSalary (
  wkMsly_id INTEGER PRIMARY KEY AUTOINCREMENT,
  wkMsly_num TEXT,
  wkMsly_strtdate TEXT,
  wkMsly_enddate TEXT,
  wkMsly_paiddate TEXT,
  wkMsly_paysly NUMERIC,
  wkMsly_paidsly NUMERIC,
  wkMsly_worker INTEGER
);

CREATE TABLE WorkerPay (
  wkpay_id INTEGER PRIMARY KEY AUTOINCREMENT,
  wkpay_num TEXT,
  wkpay_date TEXT,
  wkpay_money NUMERIC,
  wkpay_worker INTEGER
);

CREATE TABLE WorkerCharge (
  wkcng_id INTEGER PRIMARY KEY AUTOINCREMENT,
  wkcng_date TEXT,
  wkcng_money NUMERIC,
  wkcng_worker INTEGER
);

CREATE TABLE WorkerDaySalary (
  wkDsly_id INTEGER PRIMARY KEY AUTOINCREMENT,
  wkDsly_strtdate TEXT,
  wkDsly_enddate TEXT,
  wkDsly_sly NUMERIC,
  wkDsly_worker INTEGER
);

-- 支付方式 (现金流水帐/银行账户按名称查找)
INSERT INTO PayMethod (pmthd_id, pmthd_name) VALUES (1, '现金');
INSERT INTO PayMethod (pmthd_id, pmthd_name) VALUES (2, '支票');

-- 工资结算方式 (WorkerStageStat: '按工作量' 为日工, 其余按月工资)
INSERT INTO PayType (paytp_id, paytp_typ) VALUES (1, '按工作量');
INSERT INTO PayType (paytp_id, paytp_typ) VALUES (2, '按月');

COMMIT;
