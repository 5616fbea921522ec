/*
 * Checks a JW_Android creative record against fixed field rules. It returns the ErrorManager
 * result for the first rule that fails, or the argument-less result when every rule passes. Two
 * overloads share the same rules and codes: one walks all fields of an MAndroid in a fixed order,
 * and the other checks one value picked by property name, so a single-field edit and a
 * whole-record save report the same code for the same bad value. Both skip every check when
 * EditorConfig.IgnoreValidate equals 1, and both log any exception and rethrow it.
 */
using App.Logging;
using System;

using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.Error;


namespace Editor.Bll.Validate.Template
{
    /// <summary>
    /// JW_Android 
    /// </summary>
    public class AndroidValidate
    {
        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="aKey">数据连接</param>
        /// <param name="aData">JW_Android数据</param>
        /// <returns>验证结果</returns>
        public static ValidResult Validate(DBKey aKey, Domain.EditorDB.MAndroid aData)
        {
            // aData must not be null, since its properties are read without a null check; a null
            // record throws inside the try, and the catch logs it and rethrows.
            try
            {
                // The bypass triggers only on exactly 1; any other config value runs the full rule
                // chain.
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                //App名称校验
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.AppnameH1))
                {
                    // Checks run in a fixed order and the first failure returns, so a record with
                    // both an empty app name and an empty image reports only 9011531.
                    return ErrorManager.GetValidationResult(9011531);
                }
                // The 32 limit is inclusive: a name whose GetLength is 32 passes and 33 returns
                // 9011533. The empty check comes first, so only non-empty names reach this point.
                if (BLL.Validate.CommonValidate.GetLength(aData.AppnameH1)>32)
                {
                    return ErrorManager.GetValidationResult(9011533);
                }
                //创意图片
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.PicImg))
                {
                    return ErrorManager.GetValidationResult(9011539);
                }
                //下载地址
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.AndroiddownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011552);
                }
                // The download and detail URLs each go through the same three steps in order:
                // required, at most 1024 by GetLength, then CheckURLHttpHeader. Each step has its
                // own code, so the caller can tell which step failed.
                if (BLL.Validate.CommonValidate.GetLength(aData.AndroiddownloadUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(9011535);
                }
                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(aData.AndroiddownloadUrl))
                {
                    return ErrorManager.GetValidationResult(9011548);
                }
                //详情地址
                if (BLL.Validate.CommonValidate.IsNullOrEmpty(aData.AndroiddetailUrl))
                {
                    return ErrorManager.GetValidationResult(9011553);
                }
                if (BLL.Validate.CommonValidate.GetLength(aData.AndroiddetailUrl) > 1024)
                {
                    return ErrorManager.GetValidationResult(90115372);
                }
                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(aData.AndroiddetailUrl))
                {
                    return ErrorManager.GetValidationResult(9011549);
                }
                // Package name and version have no required check, only a 255 upper bound, so an
                // empty value is not rejected here.
                if (BLL.Validate.CommonValidate.GetLength(aData.PackageNameH1) > 255)
                {
                    return ErrorManager.GetValidationResult(9011546);
                }
                if (BLL.Validate.CommonValidate.GetLength(aData.PackageVersionH1) > 255)
                {
                    return ErrorManager.GetValidationResult(9011547);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with its full text and rethrown with a bare throw, so
                // the caller gets the original stack trace rather than a ValidResult.
                LogContext.GetLogger().Print.Error("发生异常:" + ex);
                throw;
            }
            // Reached only when no rule returned early.
            return ErrorManager.GetValidationResult();
        }
        /// <summary>
        /// 校验方法
        /// </summary>
        /// <param name="aKey">数据库连接</param>
        /// <param name="aData">JW_Android数据</param>
        /// <param name="aField">映射属性值</param>
        /// <returns>校验结果</returns>
        public static ValidResult Validate(DBKey aKey, object aData, string aField)
        {
            try
            {
                if (Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return ErrorManager.GetValidationResult();
                }
                // A null field name skips the switch and returns the passing result, and so does
                // any name with no case below.
                if (aField != null)
                {
                    switch (aField)
                    {

                        case "AppnameH1"://App名称校验
                            {
                                // The raw object value is turned into a string with
                                // MyConvert.ToString before checking, so callers can pass the
                                // bound property value as is.
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011531);
                                }
                                if (BLL.Validate.CommonValidate.GetLength(strTemp) > 32)
                                {
                                    return ErrorManager.GetValidationResult(9011533);
                                }
                            }
                            break;
                        case "PicImg": //创意图片
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011539);
                                }
                            }
                            break;
                        // This case and the detail URL case use the same order and codes as the
                        // whole-record overload: required, then length, then CheckURLHttpHeader.
                        case "AndroiddownloadUrl": //下载地址
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011552);
                                }
                                if (BLL.Validate.CommonValidate.GetLength(strTemp) > 1024)
                                {
                                    return ErrorManager.GetValidationResult(9011535);
                                }
                                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011548);
                                }
                                break;
                            }
                        case "AndroiddetailUrl": //详情地址
                               {
                            
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.IsNullOrEmpty(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011553);
                                }
                                if (BLL.Validate.CommonValidate.GetLength(strTemp) > 1024)
                                {
                                    return ErrorManager.GetValidationResult(90115372);
                                }
                                if (!BLL.Validate.CommonValidate.CheckURLHttpHeader(strTemp))
                                {
                                    return ErrorManager.GetValidationResult(9011549);
                                }
                            }
                            break;
                        // As in the record overload, these two cases only cap length at 255 and
                        // accept empty values.
                        case "PackageNameH1": //包名
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.GetLength(strTemp) > 255)
                                {
                                    return ErrorManager.GetValidationResult(9011546);
                                }
                            }
                            break;
                        case "PackageVersionH1": //包版本
                            {
                                string strTemp = MyConvert.ToString(aData);
                                if (BLL.Validate.CommonValidate.GetLength(strTemp) > 255)
                                {
                                    return ErrorManager.GetValidationResult(9011547);
                                }
                            }
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("发生异常:" + ex);
                throw;
            }
            return ErrorManager.GetValidationResult();
        }       
    }
} 
