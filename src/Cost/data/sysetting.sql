-- 设置数据库 (设置 sysetting): 可改写的 XML 配置 (ActionSqlite: 列 2 hox_content) 与版本
CREATE TABLE HtmlOrXmlFace (
  hox_id INTEGER PRIMARY KEY,
  hox_name TEXT,
  hox_content TEXT NOT NULL
);
CREATE TABLE Version (
  version_id INTEGER PRIMARY KEY,
  version_name TEXT
);
INSERT INTO HtmlOrXmlFace (hox_name, hox_content) VALUES
  ('costnumber', CAST(readfile('xml/costnumber.xml') AS TEXT)),
  ('itvconfig', CAST(readfile('xml/itvconfig.xml') AS TEXT));
INSERT INTO Version (version_id, version_name) VALUES (1, '1.0.0');
