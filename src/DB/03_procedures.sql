-- Stored procedures the screens call (EXEC P ... is handed to MariaDB as CALL P(...)).
-- Every procedure that acts returns one row whose first cell is 'Y' or the reason it refused.

SET NAMES utf8mb4 COLLATE utf8mb4_general_ci;

DELIMITER $$

-- Void a bill of T_QTRK_Main: only a bill in status 新建 can be voided.
-- p_User is the user who asks (kept for the caller's signature; the table has no column for it).
CREATE PROCEDURE P_QTRK_Cancel(IN p_Code VARCHAR(50), IN p_User VARCHAR(50))
BEGIN
    DECLARE v_Status VARCHAR(20);
    SET v_Status = (SELECT BillStatus FROM T_QTRK_Main WHERE c_Code = p_Code LIMIT 1);
    IF v_Status IS NULL THEN
        SELECT '单据不存在,不能作废!' AS c_Result;
    ELSEIF v_Status <> '新建' THEN
        SELECT '单据状态不是新建,不能作废!' AS c_Result;
    ELSE
        UPDATE T_QTRK_Main SET BillStatus = '作废' WHERE c_Code = p_Code;
        SELECT 'Y' AS c_Result;
    END IF;
END$$

-- Void a bill of T_QTCK_Main: only a bill in status 新建 can be voided.
-- p_User is the user who asks (kept for the caller's signature; the table has no column for it).
CREATE PROCEDURE P_QTCK_Cancel(IN p_Code VARCHAR(50), IN p_User VARCHAR(50))
BEGIN
    DECLARE v_Status VARCHAR(20);
    SET v_Status = (SELECT BillStatus FROM T_QTCK_Main WHERE c_Code = p_Code LIMIT 1);
    IF v_Status IS NULL THEN
        SELECT '单据不存在,不能作废!' AS c_Result;
    ELSEIF v_Status <> '新建' THEN
        SELECT '单据状态不是新建,不能作废!' AS c_Result;
    ELSE
        UPDATE T_QTCK_Main SET BillStatus = '作废' WHERE c_Code = p_Code;
        SELECT 'Y' AS c_Result;
    END IF;
END$$

-- Void a bill of T_DB_Main: only a bill in status 新建 can be voided.
-- p_User is the user who asks (kept for the caller's signature; the table has no column for it).
CREATE PROCEDURE P_DB_Cancel(IN p_Code VARCHAR(50), IN p_User VARCHAR(50))
BEGIN
    DECLARE v_Status VARCHAR(20);
    SET v_Status = (SELECT BillStatus FROM T_DB_Main WHERE c_Code = p_Code LIMIT 1);
    IF v_Status IS NULL THEN
        SELECT '单据不存在,不能作废!' AS c_Result;
    ELSEIF v_Status <> '新建' THEN
        SELECT '单据状态不是新建,不能作废!' AS c_Result;
    ELSE
        UPDATE T_DB_Main SET BillStatus = '作废' WHERE c_Code = p_Code;
        SELECT 'Y' AS c_Result;
    END IF;
END$$

-- Void a bill of T_CGRK_Main: only a bill in status 新建 can be voided.
-- p_User is the user who asks (kept for the caller's signature; the table has no column for it).
CREATE PROCEDURE P_CGRK_Cancel(IN p_Code VARCHAR(50), IN p_User VARCHAR(50))
BEGIN
    DECLARE v_Status VARCHAR(20);
    SET v_Status = (SELECT BillStatus FROM T_CGRK_Main WHERE c_Code = p_Code LIMIT 1);
    IF v_Status IS NULL THEN
        SELECT '单据不存在,不能作废!' AS c_Result;
    ELSEIF v_Status <> '新建' THEN
        SELECT '单据状态不是新建,不能作废!' AS c_Result;
    ELSE
        UPDATE T_CGRK_Main SET BillStatus = '作废' WHERE c_Code = p_Code;
        SELECT 'Y' AS c_Result;
    END IF;
END$$

-- Void a bill of T_BarCode_Goods_Main: only a bill in status 新建 can be voided.
-- p_User is the user who asks (kept for the caller's signature; the table has no column for it).
CREATE PROCEDURE P_BarCode_Goods_Cancel(IN p_Code VARCHAR(50), IN p_User VARCHAR(50))
BEGIN
    DECLARE v_Status VARCHAR(20);
    SET v_Status = (SELECT BillStatus FROM T_BarCode_Goods_Main WHERE c_Code = p_Code LIMIT 1);
    IF v_Status IS NULL THEN
        SELECT '单据不存在,不能作废!' AS c_Result;
    ELSEIF v_Status <> '新建' THEN
        SELECT '单据状态不是新建,不能作废!' AS c_Result;
    ELSE
        UPDATE T_BarCode_Goods_Main SET BillStatus = '作废' WHERE c_Code = p_Code;
        SELECT 'Y' AS c_Result;
    END IF;
END$$

-- Void a bill of T_BarCode_Package_Main: only a bill in status 新建 can be voided.
-- p_User is the user who asks (kept for the caller's signature; the table has no column for it).
CREATE PROCEDURE P_BarCode_Package_Cancel(IN p_Code VARCHAR(50), IN p_User VARCHAR(50))
BEGIN
    DECLARE v_Status VARCHAR(20);
    SET v_Status = (SELECT BillStatus FROM T_BarCode_Package_Main WHERE c_Code = p_Code LIMIT 1);
    IF v_Status IS NULL THEN
        SELECT '单据不存在,不能作废!' AS c_Result;
    ELSEIF v_Status <> '新建' THEN
        SELECT '单据状态不是新建,不能作废!' AS c_Result;
    ELSE
        UPDATE T_BarCode_Package_Main SET BillStatus = '作废' WHERE c_Code = p_Code;
        SELECT 'Y' AS c_Result;
    END IF;
END$$

-- Labels to print for Goods barcodes. p_Xml is DataSet.GetXml() of a table named Table1:
--   'DJ': <NewDataSet><Table1><c_Code>..</c_Code></Table1>...</NewDataSet>  (whole bills)
--   'TM': the same with an <ID> per row                                      (single detail rows)
-- Returns one row per barcode of a 新建 bill, marks exactly those detail rows printed, and marks a
-- bill printed once none of its detail rows is left unprinted.
CREATE PROCEDURE P_Print_BarCode_Goods(IN p_Type VARCHAR(10), IN p_Xml LONGTEXT)
BEGIN
    DECLARE v_Count INT DEFAULT 0;
    DECLARE i INT DEFAULT 1;
    DECLARE v_Code VARCHAR(50);
    DECLARE v_ID VARCHAR(20);

    DROP TEMPORARY TABLE IF EXISTS tmp_Print_Goods;
    CREATE TEMPORARY TABLE tmp_Print_Goods (ID INT NOT NULL PRIMARY KEY);

    SET v_Count = IFNULL(CAST(ExtractValue(IFNULL(p_Xml, ''), 'count(/NewDataSet/Table1)') AS UNSIGNED), 0);
    WHILE i <= v_Count DO
        -- ExtractValue leaves XML entities as they are: decode the five predefined ones.
        SET v_Code = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(
            ExtractValue(p_Xml, CONCAT('/NewDataSet/Table1[', i, ']/c_Code')),
            '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
        IF p_Type = 'DJ' THEN
            INSERT IGNORE INTO tmp_Print_Goods (ID)
                SELECT B.ID
                FROM T_BarCode_Goods_Detail AS B
                INNER JOIN T_BarCode_Goods_Main AS A ON A.c_Code = B.c_PCode
                WHERE A.c_Code = v_Code AND A.BillStatus = '新建';
        ELSEIF p_Type = 'TM' THEN
            SET v_ID = ExtractValue(p_Xml, CONCAT('/NewDataSet/Table1[', i, ']/ID'));
            IF v_ID REGEXP '^[0-9]+$' THEN
                INSERT IGNORE INTO tmp_Print_Goods (ID)
                    SELECT B.ID
                    FROM T_BarCode_Goods_Detail AS B
                    INNER JOIN T_BarCode_Goods_Main AS A ON A.c_Code = B.c_PCode
                    WHERE B.ID = CAST(v_ID AS UNSIGNED) AND A.BillStatus = '新建';
            END IF;
        END IF;
        SET i = i + 1;
    END WHILE;

    UPDATE T_BarCode_Goods_Detail AS B
    INNER JOIN tmp_Print_Goods AS T ON T.ID = B.ID
    SET B.IsPrint = 1;

    UPDATE T_BarCode_Goods_Main AS A
    SET A.IsPrint = 1
    WHERE A.c_Code IN (SELECT B.c_PCode FROM T_BarCode_Goods_Detail AS B
                       INNER JOIN tmp_Print_Goods AS T ON T.ID = B.ID)
      AND NOT EXISTS (SELECT 1 FROM T_BarCode_Goods_Detail AS D
                      WHERE D.c_PCode = A.c_Code AND D.IsPrint = 0);

    SELECT A.c_Code, B.c_BarCode_Goods, A.c_GoodsName, A.c_YS, A.c_CSJ, A.c_ZYQ, B.ID
    FROM T_BarCode_Goods_Detail AS B
    INNER JOIN T_BarCode_Goods_Main AS A ON A.c_Code = B.c_PCode
    INNER JOIN tmp_Print_Goods AS T ON T.ID = B.ID
    ORDER BY A.c_Code, B.ID;

    DROP TEMPORARY TABLE tmp_Print_Goods;
END$$

-- Labels to print for Package barcodes. p_Xml is DataSet.GetXml() of a table named Table1:
--   'DJ': <NewDataSet><Table1><c_Code>..</c_Code></Table1>...</NewDataSet>  (whole bills)
--   'TM': the same with an <ID> per row                                      (single detail rows)
-- Returns one row per barcode of a 新建 bill, marks exactly those detail rows printed, and marks a
-- bill printed once none of its detail rows is left unprinted.
CREATE PROCEDURE P_Print_BarCode_Package(IN p_Type VARCHAR(10), IN p_Xml LONGTEXT)
BEGIN
    DECLARE v_Count INT DEFAULT 0;
    DECLARE i INT DEFAULT 1;
    DECLARE v_Code VARCHAR(50);
    DECLARE v_ID VARCHAR(20);

    DROP TEMPORARY TABLE IF EXISTS tmp_Print_Package;
    CREATE TEMPORARY TABLE tmp_Print_Package (ID INT NOT NULL PRIMARY KEY);

    SET v_Count = IFNULL(CAST(ExtractValue(IFNULL(p_Xml, ''), 'count(/NewDataSet/Table1)') AS UNSIGNED), 0);
    WHILE i <= v_Count DO
        -- ExtractValue leaves XML entities as they are: decode the five predefined ones.
        SET v_Code = REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(
            ExtractValue(p_Xml, CONCAT('/NewDataSet/Table1[', i, ']/c_Code')),
            '&lt;', '<'), '&gt;', '>'), '&quot;', '"'), '&apos;', ''''), '&amp;', '&');
        IF p_Type = 'DJ' THEN
            INSERT IGNORE INTO tmp_Print_Package (ID)
                SELECT B.ID
                FROM T_BarCode_Package_Detail AS B
                INNER JOIN T_BarCode_Package_Main AS A ON A.c_Code = B.c_PCode
                WHERE A.c_Code = v_Code AND A.BillStatus = '新建';
        ELSEIF p_Type = 'TM' THEN
            SET v_ID = ExtractValue(p_Xml, CONCAT('/NewDataSet/Table1[', i, ']/ID'));
            IF v_ID REGEXP '^[0-9]+$' THEN
                INSERT IGNORE INTO tmp_Print_Package (ID)
                    SELECT B.ID
                    FROM T_BarCode_Package_Detail AS B
                    INNER JOIN T_BarCode_Package_Main AS A ON A.c_Code = B.c_PCode
                    WHERE B.ID = CAST(v_ID AS UNSIGNED) AND A.BillStatus = '新建';
            END IF;
        END IF;
        SET i = i + 1;
    END WHILE;

    UPDATE T_BarCode_Package_Detail AS B
    INNER JOIN tmp_Print_Package AS T ON T.ID = B.ID
    SET B.IsPrint = 1;

    UPDATE T_BarCode_Package_Main AS A
    SET A.IsPrint = 1
    WHERE A.c_Code IN (SELECT B.c_PCode FROM T_BarCode_Package_Detail AS B
                       INNER JOIN tmp_Print_Package AS T ON T.ID = B.ID)
      AND NOT EXISTS (SELECT 1 FROM T_BarCode_Package_Detail AS D
                      WHERE D.c_PCode = A.c_Code AND D.IsPrint = 0);

    SELECT A.c_Code, B.c_BarCode_Package, A.c_Memo, B.ID
    FROM T_BarCode_Package_Detail AS B
    INNER JOIN T_BarCode_Package_Main AS A ON A.c_Code = B.c_PCode
    INNER JOIN tmp_Print_Package AS T ON T.ID = B.ID
    ORDER BY A.c_Code, B.ID;

    DROP TEMPORARY TABLE tmp_Print_Package;
END$$

-- The ERP (EAI) document of one purchase receipt, as three result sets:
-- (1) the document: code; (2) the header; (3) the body, one line per goods with the barcode count.
-- Each set is empty when the bill does not exist.
CREATE PROCEDURE PUF_CGRK_GetData(IN p_Code VARCHAR(50))
BEGIN
    -- A receipt with a voucher or not 新建 is not sent again: its first set carries the reason as dsc.
    IF EXISTS (SELECT 1 FROM T_CGRK_Main WHERE c_Code = p_Code AND (IFNULL(c_CodeUF, '') <> '' OR BillStatus <> '新建')) THEN
        SELECT c_Code AS code
              ,IF(IFNULL(c_CodeUF, '') <> '', CONCAT('单据', c_Code, '已生成用友单据', c_CodeUF, ',不能重复生成!'), CONCAT('单据', c_Code, '状态不是新建,不能生成!')) AS dsc
        FROM T_CGRK_Main
        WHERE c_Code = p_Code;
    ELSE
        SELECT A.c_Code AS code
        FROM T_CGRK_Main AS A
        WHERE A.c_Code = p_Code;
    END IF;

    SELECT A.c_Code AS code
          ,DATE_FORMAT(A.d_Date, '%Y-%m-%d') AS date
          ,IFNULL(A.c_WHCode, '') AS cwhcode
          ,IFNULL(A.c_WHName, '') AS cwhname
          ,IFNULL(A.c_CreateMan, '') AS cmaker
          ,IFNULL(A.c_Memo, '') AS cmemo
    FROM T_CGRK_Main AS A
    WHERE A.c_Code = p_Code;

    SELECT A.c_Code AS code
          ,B.c_GoodsCode AS cinvcode
          ,MAX(IFNULL(B.c_GoodsName, '')) AS cinvname
          ,COUNT(*) AS iquantity
    FROM T_CGRK_Main AS A
    INNER JOIN T_CGRK_Detail AS B ON B.c_PCode = A.c_Code
    WHERE A.c_Code = p_Code
      AND B.c_GoodsCode <> ''
    GROUP BY A.c_Code, B.c_GoodsCode
    ORDER BY B.c_GoodsCode;
END$$

-- Records the ERP voucher number the EAI returned against the purchase receipt.
CREATE PROCEDURE PUF_CGRK_R(IN p_Code VARCHAR(50), IN p_CodeUF VARCHAR(50))
BEGIN
    UPDATE T_CGRK_Main SET c_CodeUF = p_CodeUF WHERE c_Code = p_Code;
    SELECT 'Y' AS c_Result;
END$$

DELIMITER ;
