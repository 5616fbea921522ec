/*
 * Builds a list of strings for one export model, with one entry per requested column. Each
 * overload asks _ExportHelper for the column's text from the model, using the batch's _DbKey, and
 * passes that text through _StringReference.GetReference before appending it. There are thirteen
 * overloads, one per model type, chosen by the compiler from the static type of the model
 * argument, and they differ only in which _ExportHelper getter they call. The result keeps the
 * order of IdeaColumn. A null model and any caught exception both yield null, the latter after
 * logging, so callers must check for null before using the list.
 */
using App.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.Common.StringCache;

namespace Editor.BLL.ImportExport.Export
{
    public partial class TemplateExportBatch
    {
        /// <summary>
        /// Example: with IdeaColumn {"A","B","A"} the result has three entries in that order, the
        /// third repeating the lookup for "A", so duplicates are not collapsed. An empty IdeaColumn
        /// gives an empty, non-null list.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorHotspotGuide model, List<string> IdeaColumn)
        {
            // The try spans the whole loop, so a failure on any column discards the entries
            // already built rather than returning a partial list.
            try
            {
                // Checked before the loop, so a null model returns null even when IdeaColumn is
                // itself null or empty.
                if (model == null)
                    return null;
                // A fresh list per call, so callers own the result and calls share no output
                // state.
                List<string> _linkList = new List<string>();
                // With a non-null model, a null IdeaColumn throws here; the catch below turns that
                // into a logged error and a null result.
                foreach (string item in IdeaColumn)
                {
                    // The getter reads the model's value for the named column, and whatever
                    // GetReference returns is added unchanged, so on success the list length
                    // equals the number of columns.
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorHotspotGuide_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                // The exception is logged and not rethrown, so the null returned below is the only
                // sign of failure the caller receives.
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Same contract as the MSeniorHotspotGuide overload; only the getter differs, here
        /// SeniorIosDetail_GetText.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorIosDetail model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    // _DbKey and _StringReference are shared batch members, so every overload
                    // reads through the same key and the same reference mapping.
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorIosDetail_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Picked whenever the argument's static type is MSeniorHeaderAtlas; a value typed as a
        /// base type would not bind to it.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorHeaderAtlas model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorHeaderAtlas_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Works the same way for MSeniorGoodsCardSubChain, calling the getter of the same name.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorGoodsCardSubChain model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsCardSubChain_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Null model and exceptions behave exactly as in the overloads above.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorGoodsCardSlogan model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorGoodsCardSlogan_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// The column order in IdeaColumn decides the output order for MSeniorSupremeGoods as well.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorSupremeGoods model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorSupremeGoods_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// A model type with no matching overload here fails at compile time, so adding one needs
        /// both a new overload and its getter.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorTagText model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorTagText_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Same pattern, using SeniorTagAbstract_GetText for each column.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorTagAbstract model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorTagAbstract_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// A throw from SeniorSubChain_GetText on any column makes the whole call return null.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorSubChain model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorSubChain_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Same pattern for MSeniorAtlas, which is separate from the MSeniorHeaderAtlas overload
        /// and uses its own getter.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorAtlas model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorAtlas_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Same contract for MSeniorNavigationSupremacy, so a null model returns null without
        /// logging.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorNavigationSupremacy model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorNavigationSupremacy_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// The Android and iOS multi overloads below mirror each other, each calling its own
        /// getter.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorAndroidMultiSupremacy model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorAndroidMultiSupremacy_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }

        /// <summary>
        /// Last overload; like the others it returns null on a null model or on any failure, and an
        /// empty list only when IdeaColumn is empty.
        /// </summary>
        private List<string> _GetLinkStringList(MSeniorIosMultiSupremacy model, List<string> IdeaColumn)
        {
            try
            {
                if (model == null)
                    return null;
                List<string> _linkList = new List<string>();
                foreach (string item in IdeaColumn)
                {
                    _linkList.Add(_StringReference.GetReference(_ExportHelper.SeniorIosMultiSupremacy_GetText(_DbKey, model, item)));
                }
                return _linkList;
            }
            catch (Exception err)
            {
                LogContext.GetLogger().Print.Error(err);
                return null;
            }
        }
    }
}
