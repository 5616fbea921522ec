/*
 * Bulk edit helpers for senior Android detail records: replacing image paths, rewriting URLs,
 * appending a tracking parameter to target URLs, uploading records, and converting tracking
 * parameters. ImageEditFun and URLEditFun change one in-memory model and report whether anything
 * changed. TrackURL and UploadApp split a UUID list into batches and process them with
 * Parallel.ForEach. CheckPara opens a transaction, reads rows, rewrites TargetUrl through
 * CheckParaFun, and writes changed rows plus tag and tree-status updates before committing.
 * Exceptions raised inside the public methods' try blocks are logged, not rethrown, so callers see
 * only false or nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.DalInterface.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.SQL.Model;
using System.Collections.Concurrent;
using System.Data.Common;
using Prilarix.Common;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
      #region >>--替换图片--

      /// <summary>
      /// For each name in aModel.Coloums, sets the matching image property of aSource to
      /// aModel.ImagePath. Returns true only if at least one property actually changed. Names
      /// matching no image column are ignored. A repeated name is harmless because the second pass
      /// finds the value already equal. On an exception the error is logged, and any changes
      /// already made stay on aSource.
      /// </summary>
      public static bool ImageEditFun(MSeniorAndroidDetail aSource, ImageEditModel aModel)
      {
        bool result = false;
        try
        {
          foreach(String xString in aModel.Coloums)
          {
            if(xString == nameof(JW_SeniorAndroidDetail.PicImg))
            {
              // PicImg is replaced only for records with no AppLibRelations (null, empty or the
              // literal "Null"). Equal values are skipped, so a no-op never sets result.
              if((String.IsNullOrEmpty(aSource.AppLibRelations)||(aSource.AppLibRelations.Equals("Null"))) && aSource.PicImg != aModel.ImagePath)
              {
                aSource.PicImg = aModel.ImagePath;
                result = true;
              }
            }
            if(xString == nameof(JW_SeniorAndroidDetail.Pic1Img))
            {
              if(aSource.Pic1Img != aModel.ImagePath)
              {
                aSource.Pic1Img = aModel.ImagePath;
                result = true;
              }
            }
            if(xString == nameof(JW_SeniorAndroidDetail.Pic2Img))
            {
              if(aSource.Pic2Img != aModel.ImagePath)
              {
                aSource.Pic2Img = aModel.ImagePath;
                result = true;
              }
            }
            if(xString == nameof(JW_SeniorAndroidDetail.Pic3Img))
            {
              if(aSource.Pic3Img != aModel.ImagePath)
              {
                aSource.Pic3Img = aModel.ImagePath;
                result = true;
              }
            }
            if(xString == nameof(JW_SeniorAndroidDetail.Pic4Img))
            {
              if(aSource.Pic4Img != aModel.ImagePath)
              {
                aSource.Pic4Img = aModel.ImagePath;
                result = true;
              }
            }
            if(xString == nameof(JW_SeniorAndroidDetail.Pic5Img))
            {
              if(aSource.Pic5Img != aModel.ImagePath)
              {
                aSource.Pic5Img = aModel.ImagePath;
                result = true;
              }
            }
            if(xString == nameof(JW_SeniorAndroidDetail.Pic6Img))
            {
              if(aSource.Pic6Img != aModel.ImagePath)
              {
                aSource.Pic6Img = aModel.ImagePath;
                result = true;
              }
            }
          }
        }
        catch(Exception ex)
        {
          LogContext.GetLogger().Print.Error(ex);
        }
        return result;
      }

      #endregion >>--替换图片--

      #region >>--替换来源URL--

      /// <summary>
      /// Returns Result=false at once if the command is already cancelled. Otherwise hands batches
      /// of at most EditorConfig.TaskCount UUIDs to TaskUpdateURLByPage in parallel. It then
      /// commits this method's transaction and tree status unless cancellation happened meanwhile.
      /// </summary>
      public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<Int64> UUIDs, MConditionTemplate aTemplate)
      {
        DBHelper _DBHelper = new DBHelper(aKey);
        _DBHelper.BeginTransaction();
        TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
        AdvEditResult _EditResult = new AdvEditResult();
        try
        {
          // This early return still passes through the finally block, so the writer is released.
          if(aComm.IsCancel)
          {
            _EditResult.Result = false;
            return _EditResult;
          }
          List<String> _UpdateColumns = new List<String>(){nameof(JW_SeniorAndroidDetail.AndroiddownloadUrl),nameof(JW_SeniorAndroidDetail.LocalStatus),nameof(JW_SeniorAndroidDetail.LastUpdateTime)};
          if(aTemplate.URLModel.Coloums != null)
          {
            _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
          }
          DateTime _UpdateTime = DateTime.Now;
          Int32 _TaskTotalCount = UUIDs.Count;
          Int32 _TaskCurrentCount = 0;
          Boolean _TaskResult = true;
          var taskItems = TaskSplitHelper<Int64>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount);
          // Parallel.ForEach blocks until every batch has finished, so the cancel check below sees
          // the state after all batches ran.
          Parallel.ForEach(taskItems, (datas) => 
          {
            TaskUpdateURLByPage(aComm, aKey, datas, aTemplate);
          });
          if(aComm.IsCancel || !_TaskResult)
          {
            _DBHelper.Rollback();
            _EditResult.Result = false;
            return _EditResult;
          }
          _DBHelper.Commit();
          _TreeStatus.Commit();
          _EditResult.Result = true;
          return _EditResult;
        }
        catch(Exception ex)
        {
          // On an exception the tree status commit is skipped along with the database commit.
          _DBHelper.Rollback();
          LogContext.GetLogger().Print.Error(ex);
          _EditResult.Result = false;
          return _EditResult;
        }
        finally
        {
          // Runs on every exit from the try block, including the early returns.
          _DBHelper.ReleaseWriter();
        }
      }

      /// <summary>
      /// For each name in aModel.URLModel.Coloums, passes TargetUrl or AndroiddownloadUrl through
      /// URLEditHelper.URLEditHttp. NewValue is stored only when the helper reports Result true.
      /// Returns whether any URL was replaced. A null Coloums list throws inside the try, is
      /// logged, and gives false.
      /// </summary>
      public static Boolean URLEditFun(MSeniorAndroidDetail aSource, MConditionTemplate aModel)
      {
        Boolean result = false;
        try
        {
          foreach(String item in aModel.URLModel.Coloums)
          {
            if(item == nameof(JW_SeniorAndroidDetail.TargetUrl))
            {
              URLEditResult urlResult = URLEditHelper.URLEditHttp(aSource.TargetUrl, aModel);
              if(urlResult.Result)
              {
                aSource.TargetUrl = urlResult.NewValue;
                result = true;
              }
            }
            if(item == nameof(JW_SeniorAndroidDetail.AndroiddownloadUrl))
            {
              // Uses the same AppLibRelations rule as PicImg: the download URL is edited only for
              // records without a relation.
              if(String.IsNullOrEmpty(aSource.AppLibRelations) || (aSource.AppLibRelations.Equals("Null")))
              {
                URLEditResult urlResult = URLEditHelper.URLEditHttp(aSource.AndroiddownloadUrl, aModel);
                if(urlResult.Result)
                {
                  aSource.AndroiddownloadUrl = urlResult.NewValue;
                  result = true;
                }
              }
            }
          }
        }
        catch(Exception ex)
        {
          LogContext.GetLogger().Print.Error(ex);
        }
        return result;
      }

      #endregion >>--替换来源URL--

      #region >>--数据检查[ok]--

      /// <summary>
      /// Reads rows with the columns below and lets CheckParaFun add the tracking parameter to
      /// TargetUrl. Each changed row is validated, its tag is promoted, it is written back, and its
      /// group is registered with tree status. Everything runs in one transaction that commits only
      /// if the scan finishes uncancelled. Progress is reported from the finally block, whatever
      /// the outcome.
      /// </summary>
      public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
      {
        DBHelper _DBHelper = new DBHelper(aKey);
        _DBHelper.BeginTransaction();
        TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
        try
        {
          if(aComm.IsCancel)
          {
            return;
          }
          #region 流程
          // ReaderToModel fills only these columns. UUID keys the update, and GroupUUID is what
          // gets registered with tree status.
          SqlColumn[] _SearchColumns = new SqlColumn[]{
             new SqlColumn(){ColumnName = nameof(JW_SeniorAndroidDetail.UUID), TableName = JW_SeniorAndroidDetail.TableName}, 
        new SqlColumn(){ColumnName = nameof(JW_SeniorAndroidDetail.AndroiddownloadUrl), TableName = JW_SeniorAndroidDetail.TableName}, 
        new SqlColumn(){ColumnName = nameof(JW_SeniorAndroidDetail.TargetUrl), TableName = JW_SeniorAndroidDetail.TableName}, 
        new SqlColumn(){ColumnName = nameof(JW_SeniorAndroidDetail.LocalStatus), TableName = JW_SeniorAndroidDetail.TableName}, 
        new SqlColumn(){ColumnName = nameof(JW_SeniorAndroidDetail.GroupUUID), TableName = JW_SeniorAndroidDetail.TableName}
          };
          // The update command writes these four columns back for the row whose UUID is set as a
          // parameter below.
          String[] _UpdateColumns = new String[]
          {
            nameof(JW_SeniorAndroidDetail.TargetUrl), nameof(JW_SeniorAndroidDetail.AndroiddownloadUrl), nameof(JW_SeniorAndroidDetail.LocalStatus), nameof(JW_SeniorAndroidDetail.LastUpdateTime), 
          };
          // Only TargetUrl is checked. AndroiddownloadUrl is written back with the value just
          // read.
          List<String> _CheckColumns = new List<String>(){nameof(JW_SeniorAndroidDetail.TargetUrl)};
          DateTime aUpdateTime = DateTime.Now;
          Boolean result = true;
          // The parameter text is DefaultXLPara formatted with the database key, so each database
          // gets its own value.
          String aDefaultXLPath = String.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
          if(aComm.IsCancel)
          {
            return;
          }
          // The three commands are built once and reused for every row, with parameters set again
          // per row.
          using(DbCommand cmd = fDal.GetSelectCommand(_DBHelper.Conn, null, null, null, _SearchColumns))
          {
          using(DbCommand c_cmd = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
          {
          using(DbCommand t_cmd = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
        {
            using(DbDataReader reader = fDal.ExecuteReader(cmd))
            {
              if(reader != null)
              {
                while(reader.Read())
                {
                  if(!result)
                  {
                    return;
                  }
                  // Returning here leaves the using blocks and skips the commit. The finally block
                  // still releases the writer and reports progress.
                  if(aComm.IsCancel)
                  {
                    return;
                  }
                  MSeniorAndroidDetail aModel = new MSeniorAndroidDetail();
                  ReaderToModel(reader, aModel, _SearchColumns);
                  Boolean r = CheckParaFun(aModel, aDefaultXLPath, _CheckColumns);
                  // Rows whose TargetUrl did not change are neither validated nor written.
                  if(r)
                  {
                    var ValidationResultList = ToValid(aKey, aModel);
                    List<LocalStatusModel> _LocalStatus = null;
                    if(ValidationResultList != null && ValidationResultList.Count > 0)
                    {
                      _LocalStatus = new List<LocalStatusModel>();
                      foreach(ValidResult model in ValidationResultList)
                      {
                        var newStatus = new LocalStatusModel();
                        newStatus.ColumnName = model.ColumnName;
                        newStatus.ErrorCode = model.ErrorCode;
                        _LocalStatus.Add(newStatus);
                      }
                    }
                    // Tag is not among the selected columns, so on a freshly read model it still
                    // holds its default. A NULL tag is promoted to Update before saving.
                    if(aModel.Tag == ETagType.Default)
                    {
                      aModel.Tag = ETagType.Update;
                    }
                    // Every written row in one run shares the same timestamp, taken before the
                    // scan began.
                    aModel.LastUpdateTime = aUpdateTime;
                    fDal.SetParameter(c_cmd, nameof(aModel.UUID), aModel.UUID);
        fDal.SetParameter(c_cmd, aModel, _UpdateColumns);
                    fDal.ExecuteNonQuery(c_cmd);
                    // The default-tag command runs only when IgnoreTagCheck is 0; any other value
                    // skips it.
                    if(EditorConfig.IgnoreTagCheck == 0)
                    {
                      fDal.SetParameter(t_cmd, nameof(aModel.UUID), aModel.UUID);
                      fDal.ExecuteNonQuery(t_cmd);
                    }
                    // Records the group so that _TreeStatus.Commit can update tree edit state
                    // after the database commit.
                    _TreeStatus.Add(EDataType.SeniorAndroidDetail, aModel.GroupUUID);
                  }
                }
              }
            }
        }
          }
          }
          if(aComm.IsCancel || !result)
          {
            _DBHelper.Rollback();
            return;
          }
          // The database commit comes before the tree status commit, so tree state is only updated
          // once the rows are persisted.
          _DBHelper.Commit();
          _TreeStatus.Commit();
          #endregion
        }
        catch(Exception ex)
        {
          _DBHelper.Rollback();
          LogContext.GetLogger().Print.Error("CheckPara", ex);
        }
        finally
        {
          _DBHelper.ReleaseWriter();
          // Because this is in finally, progress advances even after cancellation or an error.
          aComm.ReportValue(aCurrentCount, aComm.MaxValue);
        }
      }

      /// <summary>
      /// Returns true only if AddUrlParameter reports a change for TargetUrl, which is then stored
      /// on the model. Exceptions are logged and treated as no change.
      /// </summary>
      private static Boolean CheckParaFun(MSeniorAndroidDetail a, String aPath, List<String> aColumns)
      {
        try
        {
          Boolean result = false;
          foreach(String item in aColumns)
          {
            if(item == nameof(JW_SeniorAndroidDetail.TargetUrl))
            {
              URLEditResult urlResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(a.TargetUrl, aPath);
              if(urlResult.Result)
              {
                a.TargetUrl = urlResult.NewValue;
                result = true;
              }
            }
          }
          return result;
        }
        catch(Exception ex)
        {
          LogContext.GetLogger().Print.Error("CheckParaFun", ex);
          return false;
        }
      }

      #endregion >>--数据检查[ok]--

      #region >>--上传应用宝--

      /// <summary>
      /// Returns false if the command is null, cancelled or already complete. Otherwise splits the
      /// UUIDs into batches of OnlineConfig.Upload.TemplateUpdateCount and runs
      /// Upload_AppLibDetail_AddFun on them in parallel. Returns true once all batches return
      /// without an exception escaping. mUUID.Count is read before the command check, so a null
      /// list throws, is logged, and yields false.
      /// </summary>
      public static bool UploadApp(TaskCommand aComm, List<Int64> mUUID, EditAppModel mResult)
      {
        try
        {
          Int32 _MaxCount = mUUID.Count;
          Int32 _CurrentCount = 0;
          if(aComm == null || aComm.IsCancel || aComm.IsComplate) return false;
          var items = TaskSplitHelper<Int64>.SplitCollectionsByPer(mUUID, OnlineConfig.Upload.TemplateUpdateCount);
          // A single AppLibUploadTask instance is shared by every parallel batch, so any state it
          // changes is shared across threads.
          var ApplicationUpload = new AppLibUploadTask { aComm = aComm, mResult = mResult, _CurrentCount = _CurrentCount, _MaxCount = _MaxCount };
          Parallel.ForEach(items, (datas) =>
          {
            ApplicationUpload.Upload_AppLibDetail_AddFun(datas);
          });
          return true;
        }
        catch(Exception ex)
        {
          LogContext.GetLogger().Print.Error("UploadApp", ex);
          return false;
        }
      }

      #endregion >>--上传应用宝--

      #region >>--转换[ok]--

      /// <summary>
      /// Does nothing for a null model. Otherwise it marks local status for aColumns through
      /// TrackLocalStatus. When EditorConfig.IsConv is set, it then converts the tracking
      /// parameters using aPCPara. Exceptions are logged and swallowed.
      /// </summary>
      public static void UpdateTrackPara(DBKey aKey, MSeniorAndroidDetail aModel, List<String> aColumns, String aPCPara)
      {
        try
        {
          if(aModel == null)
          {
            return;
          }
          #region 标记过程文件￥

          TrackLocalStatus(aModel, aColumns);

          #endregion 标记过程文件￥

          #region 转换

          if(EditorConfig.IsConv)
          {
            ConvTrackPara(aModel, aColumns, aPCPara);
          }
          #endregion
        }
        catch(Exception ex)
        {
          LogContext.GetLogger().Print.Error("UpdateTrackPara", ex);
        }
      }

      #endregion >>--转换[ok]--
    }
}
