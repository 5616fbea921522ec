/*
 * Holds four schema and data update steps, each an IUpdateCommand whose GetCommand builds a fixed
 * list of SQL statements and returns them in execution order. None of them reads its DBKey
 * argument, so statements containing {0} come back unformatted, as templates. The steps create
 * tables, add columns to them, and rewrite stored TemplateCode values; the column additions in the
 * last step target tables created by an earlier step here. If building a list throws, the
 * exception is logged and null is returned in place of a list.
 */
using Editor.Domain.Common;
using System;
using System.Collections.Generic;
using App.Logging;

namespace Editor.BLL.UpdateDB.Command.EditorDB
{
    /// <summary>
    /// Adds JwPicId to KeepMlData_{0}, then creates the group, group-version and data tables plus
    /// RegularRecord and RegularRule if they are absent.
    /// </summary>
    public class EditorDB_20200704 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The KeepMlData_{0} definition below already includes JwPicId, so a table created
                // here matches one extended by the ALTER above it. Every CREATE uses IF NOT
                // EXISTS, leaving an existing table and its rows untouched. GroupEntity,
                // MatlGroupEntity, KeepGroupEntity and MlGroupEntity key on CODE plus
                // TemplateCode, so one CODE can appear once per template; the other tables key on
                // a single column.
                return new List<string>()
                {
                    @"ALTER TABLE `KeepMlData_{0}`  ADD COLUMN `JwPicId` CHAR(36);",
                    @"CREATE TABLE IF NOT EXISTS `GroupEntity` (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(36), `TemplateCode` VARCHAR(36), `TemplateName` VARCHAR(36), PRIMARY KEY (`CODE` ASC, `TemplateCode` ASC));  ",
                    @"CREATE TABLE IF NOT EXISTS `KeepGroupVersion_{0}` (`Code` VARCHAR(36), `Description` VARCHAR(1000), PRIMARY KEY (`Code` ASC));  ",
                    @"CREATE TABLE IF NOT EXISTS `KeepMlData_{0}` (`CODE` VARCHAR(36), `RowId` INTEGER, `TemplateCode` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupVersionCode` VARCHAR(36), `FileDate` VARCHAR(36), `Xdh` VARCHAR(36), `SquaDate` VARCHAR(36), `Htbm` VARCHAR(36), `Period` VARCHAR(36), `GroupPrice` VARCHAR(36), `GroupSpec` VARCHAR(36), `Unit` VARCHAR(36), `Notcontainingthetaxunitprice` VARCHAR(36), `Taxunitprice` VARCHAR(36), `Drawingnumber` VARCHAR(36), `Imported` VARCHAR(36), `Imported2` VARCHAR(36), `Supply` VARCHAR(36), `SectionName` VARCHAR(36), `UnitEng` VARCHAR(36), `Price` VARCHAR(36), `NotTaxPrice` VARCHAR(36), `TaxRate` VARCHAR(36), `CrossBorder` VARCHAR(36), JwPicId CHAR(36), PRIMARY KEY (`CODE` ASC));  ",
                    @"CREATE TABLE IF NOT EXISTS `MatlGroupEntity` (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(36), `TemplateCode` VARCHAR(36), `TemplateName` VARCHAR(36), PRIMARY KEY (`CODE` ASC, `TemplateCode` ASC));  ",
                    @"CREATE TABLE IF NOT EXISTS `MlGroup` (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(36), `TemplateCode` VARCHAR(36), `TemplateName` VARCHAR(36), `Status` VARCHAR(36), console_info VARCHAR(36), download_file VARCHAR(36), delete_node VARCHAR(36), `Notcontainingthetaxunitprice` FLOAT, `Taxunitprice` FLOAT, `IsMulit` VARCHAR(36), `GroupVersionCode` VARCHAR(36), `GroupVersionDescription` VARCHAR(36), `ModifyTime` VARCHAR(36), `Period` VARCHAR(36), `ErrStat` VARCHAR(36), JwPicId VARCHAR(36), `IsMatl` CHAR(30), `MatrlSource` VARCHAR(30), PRIMARY KEY (`CODE` ASC));  ",
                    @"CREATE TABLE IF NOT EXISTS `MlGroupVersion` (`CODE` VARCHAR(36), `Description` VARCHAR(1000), PRIMARY KEY (`CODE` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS KeepGroupEntity (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(36), `TemplateCode` VARCHAR(36), `TemplateName` VARCHAR(36), PRIMARY KEY (`CODE` ASC, `TemplateCode` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS MKGroup (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(36), `TemplateCode` VARCHAR(36), `TemplateName` VARCHAR(36), `Status` VARCHAR(36), `GroupVersionCode` VARCHAR(36), `GroupVersionDescription` VARCHAR(36), `ModifyTime` VARCHAR(36), `Period` VARCHAR(36), `ErrStat` VARCHAR(36), `Type` VARCHAR(50), PRIMARY KEY (`CODE` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS MKGroupVersion (`CODE` VARCHAR(36), `Description` VARCHAR(1000), PRIMARY KEY (`CODE` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS MlGroupEntity (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(36), `TemplateCode` VARCHAR(36), `TemplateName` VARCHAR(36), PRIMARY KEY (`CODE` ASC, `TemplateCode` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS RegularRecord (ItemCode VARCHAR(20), ItemName VARCHAR(200), Class VARCHAR(2), Pattern VARCHAR(2), `Index` INTEGER, RepairRule VARCHAR(36), Hide CHAR(1), Time DATETIME, RegCode VARCHAR(36), PRIMARY KEY (ItemCode ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS RegularRule (Code VARCHAR(36), Name VARCHAR(36), Text VARCHAR(4000), Time DATETIME, `Index` INTEGER, FatherCode VARCHAR(36), Hide CHAR(1), Selectable INTEGER, PRIMARY KEY (Code ASC));   "
                };
            }
            catch (Exception ex)
            {
                // Returning null instead of rethrowing means a caller gets no statements for this
                // step and must check for null before iterating.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }

        }
    }

    /// <summary>
    /// Creates four tables with an identical column layout: two carry the {0} suffix and two have
    /// fixed names.
    /// </summary>
    public class EditorDB_20200930 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // GroupName allows 2555 characters and GroupSpecification 1000, far wider than the
                // 36-character code columns; CODE alone is the primary key, so a repeated CODE in
                // any of these tables is rejected.
                return new List<string>()
                {
                    @"CREATE TABLE IF NOT EXISTS projectGuidePrice_{0} (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(2555),  `InputTaxExcludedPrice` FLOAT, `GroupSpecification` VARCHAR(1000), `Unit` VARCHAR(36), PRIMARY KEY (`CODE` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS projectGuidePriceDB (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(2555),  `InputTaxExcludedPrice` FLOAT, `GroupSpecification` VARCHAR(1000), `Unit` VARCHAR(36), PRIMARY KEY (`CODE` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS projectGuidePriceTemplateDraft_{0} (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(2555),  `InputTaxExcludedPrice` FLOAT, `GroupSpecification` VARCHAR(1000), `Unit` VARCHAR(36), PRIMARY KEY (`CODE` ASC));   ",
                    @"CREATE TABLE IF NOT EXISTS projectGuidePriceTemplate (`CODE` VARCHAR(36), `GroupCode` VARCHAR(36), `GroupName` VARCHAR(2555),  `InputTaxExcludedPrice` FLOAT, `GroupSpecification` VARCHAR(1000), `Unit` VARCHAR(36), PRIMARY KEY (`CODE` ASC));   "
                };
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the null result replaces the whole list of four
                // statements.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }

        }
    }

    /// <summary>
    /// Rewrites long TemplateCode values in GroupEntity to shorter ones, one UPDATE per value.
    /// </summary>
    public class EditorDB_20200728 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // Each WHERE matches only the old value, so rows already holding a new value are
                // untouched and running the list again changes nothing. Example: a row with
                // TemplateCode 'GljsRateType3' matches only the fifth statement and ends as
                // 'Glj3'. Other tables with a TemplateCode column are not touched.
                return new List<string>()
                {
                        @"update GroupEntity set TemplateCode = 'Installation1' where TemplateCode = 'InstallationEngineeringType1';",
                        @"update GroupEntity set TemplateCode = 'Installation2' where TemplateCode = 'InstallationEngineeringType2';",
                        @"update GroupEntity set TemplateCode = 'Glj1' where TemplateCode = 'GljsRateType1';",
                        @"update GroupEntity set TemplateCode = 'Glj2' where TemplateCode = 'GljsRateType2';",
                        @"update GroupEntity set TemplateCode = 'Glj3' where TemplateCode = 'GljsRateType3';",
                        @"update GroupEntity set TemplateCode = 'Glj4' where TemplateCode = 'GljsRateType4';",
                        @"update GroupEntity set TemplateCode = 'Business1' where TemplateCode = 'BusinessType1';",
                        @"update GroupEntity set TemplateCode = 'Business2' where TemplateCode = 'BusinessType2';",
                        @"update GroupEntity set TemplateCode = 'Business3' where TemplateCode = 'BusinessType3';",
                        @"update GroupEntity set TemplateCode = 'Business4' where TemplateCode = 'BusinessType4';",
                        @"update GroupEntity set TemplateCode = 'Business5' where TemplateCode = 'BusinessType5';",
                        @"update GroupEntity set TemplateCode = 'Business6' where TemplateCode = 'BusinessType6';",
                        @"update GroupEntity set TemplateCode = 'Qt1' where TemplateCode = 'Qtcostrate1';",
                        @"update GroupEntity set TemplateCode = 'Qt2' where TemplateCode = 'Qtcostrate2';",
                        @"update GroupEntity set TemplateCode = 'Qt3' where TemplateCode = 'Qtcostrate3';",
                        @"update GroupEntity set TemplateCode = 'Qt4' where TemplateCode = 'Qtcostrate4';"
                        };
            }
            catch (Exception ex)
            {
                // On failure no rename statements are returned; the error is only logged.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }

        }
    }


    /// <summary>
    /// Adds version and secondaryDeclaration columns to each of the four projectGuidePrice tables
    /// created by EditorDB_20200930, two ALTER statements per table.
    /// </summary>
    public class EditorDB_20201217 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                // The column type is written as STRING rather than a sized VARCHAR like the other
                // columns. Each ALTER adds one column, so every table takes two statements. These
                // verbatim strings span lines, so their line breaks and indentation go into the
                // SQL text unchanged.
                return new List<string>()
                {
                    @"ALTER TABLE projectGuidePrice_{0}
                        ADD COLUMN version STRING;",

                    @"ALTER TABLE projectGuidePrice_{0}
                            ADD COLUMN secondaryDeclaration STRING;",

                    @"ALTER TABLE projectGuidePriceDB
                   ADD COLUMN version STRING;  ",

                    @"ALTER TABLE projectGuidePriceDB
                          ADD COLUMN secondaryDeclaration STRING;",

                    @"ALTER TABLE projectGuidePriceTemplateDraft_{0}
                        ADD COLUMN version STRING;",

                    @"ALTER TABLE projectGuidePriceTemplateDraft_{0}
                           ADD COLUMN secondaryDeclaration STRING;",

                    @"ALTER TABLE projectGuidePriceTemplate
                          ADD COLUMN version STRING;",

                    @"ALTER TABLE projectGuidePriceTemplate
                          ADD COLUMN secondaryDeclaration STRING;"
                };
            }
            catch (Exception ex)
            {
                // As in the other steps, a failure yields null after logging, not a partial list.
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }

        }
    }
}
