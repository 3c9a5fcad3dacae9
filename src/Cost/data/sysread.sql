-- 只读数据库 (设置 sysread): 菜单/列表配置, 录入页面, 导入模板, 数据库升级脚本, 版本
-- 运行前已 ATTACH: u = sysdb, s = sysetting, p = origdb (升级脚本取自它们建表的语句)
CREATE TABLE HtmlOrXmlFace (
  hox_id INTEGER PRIMARY KEY,
  hox_name TEXT,
  hox_content TEXT NOT NULL
);
CREATE TABLE template (
  tp_id INTEGER PRIMARY KEY,
  tp_name TEXT,
  tp_data BLOB NOT NULL
);
CREATE TABLE DataBaseUpdate (
  dbu_id INTEGER PRIMARY KEY,
  dbu_dbname TEXT,
  dbu_version TEXT,
  dbu_sqltext TEXT NOT NULL
);
CREATE TABLE Version (
  version_id INTEGER PRIMARY KEY,
  version_name TEXT
);
INSERT INTO HtmlOrXmlFace (hox_name, hox_content) VALUES
  ('menucfg', CAST(readfile('xml/menucfg.xml') AS TEXT)),
  ('itemview', CAST(readfile('xml/itemview.xml') AS TEXT)),
  ('css', CAST(readfile('html/css.css') AS TEXT)),
  ('jsme', CAST(readfile('html/jsme.js') AS TEXT)),
  ('nicejs', CAST(readfile('html/nicejs.js') AS TEXT)),
  ('modelcss', CAST(readfile('html/modelcss.css') AS TEXT)),
  ('supplierface', CAST(readfile('html/supplierface.html') AS TEXT)),
  ('extenmasterface', CAST(readfile('html/extenmasterface.html') AS TEXT)),
  ('workerface', CAST(readfile('html/workerface.html') AS TEXT)),
  ('unitface', CAST(readfile('html/unitface.html') AS TEXT)),
  ('accountface', CAST(readfile('html/accountface.html') AS TEXT)),
  ('materialtypeface', CAST(readfile('html/materialtypeface.html') AS TEXT)),
  ('storageface', CAST(readfile('html/storageface.html') AS TEXT)),
  ('materialface', CAST(readfile('html/materialface.html') AS TEXT)),
  ('materialstoragefatherface', CAST(readfile('html/materialstoragefatherface.html') AS TEXT)),
  ('materialreturnfatherface', CAST(readfile('html/materialreturnfatherface.html') AS TEXT)),
  ('materiallibraryfatherface', CAST(readfile('html/materiallibraryfatherface.html') AS TEXT)),
  ('materialbrokenfatherface', CAST(readfile('html/materialbrokenfatherface.html') AS TEXT)),
  ('machineface', CAST(readfile('html/machineface.html') AS TEXT)),
  ('browmachinefatherface', CAST(readfile('html/browmachinefatherface.html') AS TEXT)),
  ('extentypeface', CAST(readfile('html/extentypeface.html') AS TEXT)),
  ('extendocumentface', CAST(readfile('html/extendocumentface.html') AS TEXT)),
  ('extenchargeface', CAST(readfile('html/extenchargeface.html') AS TEXT)),
  ('workerdaysalaryface', CAST(readfile('html/workerdaysalaryface.html') AS TEXT)),
  ('workermounthsalaryface', CAST(readfile('html/workermounthsalaryface.html') AS TEXT)),
  ('workerloadface', CAST(readfile('html/workerloadface.html') AS TEXT)),
  ('workerchargeface', CAST(readfile('html/workerchargeface.html') AS TEXT)),
  ('workerpayface', CAST(readfile('html/workerpayface.html') AS TEXT)),
  ('fixedassetsface', CAST(readfile('html/fixedassetsface.html') AS TEXT)),
  ('purchasefixedassetsface', CAST(readfile('html/purchasefixedassetsface.html') AS TEXT)),
  ('depreciationfixastface', CAST(readfile('html/depreciationfixastface.html') AS TEXT)),
  ('initializeaccountface', CAST(readfile('html/initializeaccountface.html') AS TEXT)),
  ('initializecaschface', CAST(readfile('html/initializecaschface.html') AS TEXT)),
  ('initializepaysingleface', CAST(readfile('html/initializepaysingleface.html') AS TEXT)),
  ('collectiontypeface', CAST(readfile('html/collectiontypeface.html') AS TEXT)),
  ('otexpstypeface', CAST(readfile('html/otexpstypeface.html') AS TEXT)),
  ('depositslipsface', CAST(readfile('html/depositslipsface.html') AS TEXT)),
  ('slipface', CAST(readfile('html/slipface.html') AS TEXT)),
  ('singletaxesfeesface', CAST(readfile('html/singletaxesfeesface.html') AS TEXT)),
  ('singlecollectionface', CAST(readfile('html/singlecollectionface.html') AS TEXT)),
  ('singleborrowface', CAST(readfile('html/singleborrowface.html') AS TEXT)),
  ('singlerepayface', CAST(readfile('html/singlerepayface.html') AS TEXT)),
  ('otherexpensesface', CAST(readfile('html/otherexpensesface.html') AS TEXT)),
  ('singlepaymentface', CAST(readfile('html/singlepaymentface.html') AS TEXT));
-- Excel 导入模板, 工作表名同 TmpDAL.SaveDataFromTmp 的 name
INSERT INTO template (tp_name, tp_data) VALUES
  ('supplier', readfile('template/supplier.xls')),
  ('extenmaster', readfile('template/extenmaster.xls')),
  ('worker', readfile('template/worker.xls'));
-- DbuDAL.DataUpdate: 列 1 库名, 2 版本, 3 以 ';' 分隔的建表语句 (新建空库后再拷入旧数据)
INSERT INTO DataBaseUpdate (dbu_dbname, dbu_version, dbu_sqltext)
  SELECT 'sysdb', '1.0.0', group_concat(sql, ';' || char(10)) FROM (SELECT sql FROM u.sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite!_%' ESCAPE '!' ORDER BY rowid);
INSERT INTO DataBaseUpdate (dbu_dbname, dbu_version, dbu_sqltext)
  SELECT 'sysetting', '1.0.0', group_concat(sql, ';' || char(10)) FROM (SELECT sql FROM s.sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite!_%' ESCAPE '!' ORDER BY rowid);
INSERT INTO DataBaseUpdate (dbu_dbname, dbu_version, dbu_sqltext)
  SELECT 'project', '1.0.0', group_concat(sql, ';' || char(10)) FROM (SELECT sql FROM p.sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite!_%' ESCAPE '!' ORDER BY rowid);
INSERT INTO Version (version_id, version_name) VALUES (1, '1.0.0');
