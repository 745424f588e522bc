-- Views the pickers (CtData_Select_Table) read: code and name of each base-information table.

SET NAMES utf8mb4 COLLATE utf8mb4_general_ci;

CREATE VIEW V_Info_WH AS SELECT c_Code, c_Name FROM B_Info_WH;
CREATE VIEW V_Info_Dep AS SELECT c_Code, c_Name FROM B_Info_Dep;
CREATE VIEW V_Info_YS AS SELECT c_Code, c_Name FROM B_Info_YS;
CREATE VIEW V_Info_CSJ AS SELECT c_Code, c_Name FROM B_Info_CSJ;
CREATE VIEW V_Info_ZYQ AS SELECT c_Code, c_Name FROM B_Info_ZYQ;
CREATE VIEW V_Info_Sup AS SELECT c_Code, c_Name FROM B_Info_Sup;
CREATE VIEW V_Info_Goods AS SELECT c_Code, c_Name FROM B_Info_Goods;
