-- 系统数据库 (设置 sysdb): 记住的登录用户 (LoginUserDAL: 列 1 lg_user, 2 lg_pwd) 与版本 (列 1)
CREATE TABLE LoginUser (
  lg_id INTEGER PRIMARY KEY,
  lg_user TEXT,
  lg_pwd TEXT
);
CREATE TABLE Version (
  version_id INTEGER PRIMARY KEY,
  version_name TEXT
);
INSERT INTO Version (version_id, version_name) VALUES (1, '1.0.0');
