-- 随程序提供的项目 (appSettings dbdll): 空项目 (project.sql) 加工程信息; ProjectDAL 读 id 1, 列 7 为 pjif_version
-- pjif_username = 设置 testuser, 打开时改为登录用户
INSERT INTO ProjectInfo (pjif_id, pjif_name, pjif_uqid, pjif_unit, pjif_linkmen, pjif_phone, pjif_username, pjif_version)
  VALUES (1, '示例工程', 'cost-demo-0001', '示例单位', '', '', 'test', '1.0.0');
