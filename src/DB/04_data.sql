-- Starting data: the administrator (password admin, stored as BizEncoder.SetCode("admin")),
-- the menu functions, and every function right for the administrator.

SET NAMES utf8mb4 COLLATE utf8mb4_general_ci;

INSERT INTO B_SysUser (c_Code, c_Name, c_Pwd, c_Status, c_Memo, c_CreateMan, CreateDate)
VALUES ('admin', '管理员', 'Oz43MzQ=', '正常', '', 'admin', NOW());

INSERT INTO B_SysMenu (c_Code, c_Name, c_Form, i_Order) VALUES
 ('QTRK', '其他入库', 'Model.BillList.QTRK.FrmList_QTRK', 10),
 ('QTCK', '其他出库', 'Model.BillList.QTCK.FrmList_QTCK', 20),
 ('DB', '调拨单', 'Model.BillList.DB.FrmList_DB', 30),
 ('CGRK', '采购入库', 'Model.BillList.CGRK.FrmList_CGRK', 40),
 ('BarCode_Goods', '存货条码', 'Model.BillList.BarCode.Goods.FrmList_BarCode_Goods', 50),
 ('BarCode_Package', '包装条码', 'Model.BillList.BarCode.Package.FrmList_BarCode_Package', 60),
 ('WH', '仓库档案', 'Model.BaseInfo.WH.FrmList_WH', 70),
 ('Dep', '部门档案', 'Model.BaseInfo.Dep.FrmList_Dep', 80),
 ('YS', '颜色档案', 'Model.BaseInfo.YS.FrmList_YS', 90),
 ('CSJ', '出水距档案', 'Model.BaseInfo.CSJ.FrmList_CSJ', 100),
 ('ZYQ', '左右裙档案', 'Model.BaseInfo.ZYQ.FrmList_ZYQ', 110),
 ('Sup', '供应商档案', 'Model.BaseInfo.Sup.FrmList_Sup', 120),
 ('Goods', '存货档案', 'Model.BaseInfo.Goods.FrmSet_Goods', 130),
 ('SysUser', '用户管理', 'Model.BaseInfo.SysUser.FrmUser_List', 140);

INSERT INTO B_SysRight (c_UserCode, c_RightCode)
SELECT 'admin', c_Code FROM B_SysMenu ORDER BY i_Order;
