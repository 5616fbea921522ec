/*
 * Fetches the images of creative templates from a remote tool service and caches them per template
 * type, and optionally per picture field name, for one account key. Loading pages through the
 * whole result, adds each image not yet held to one shared image list, and stores the ids found as
 * a JSON string under the type or type and name. Lookups load lazily on first use, then turn the
 * cached id string back into ids and filter the shared list by them. Every failure is logged and
 * becomes null rather than an exception.
 */
namespace Editor.BLL.Factory
{
    using Editor.Domain.CommEnum;
    using Editor.Domain.Common;
    using Privonex.shenmaapi;
    using Privonex.shenmaapi.Api;
    using Privonex.shenmaapi.Model;
    using System;
    using System.Collections.Generic;

    public class TemplateImageItem
    {
        /// <summary>
        /// Images from all template types and field names, kept once per id, so one image found by
        /// several loads is stored a single time.
        /// </summary>
        private List<TemplateImage> list;
        /// <summary>
        /// JSON id lists from loads made with an empty field name, keyed by template type.
        /// </summary>
        private Dictionary<ETemplateType, string> picIDs;
        /// <summary>
        /// JSON id lists keyed first by template type, then by picture field name.
        /// </summary>
        private Dictionary<ETemplateType, Dictionary<string, string>> morePicIDs;
        private DBKey dbKey;
        private ApiHeader header;
        public TemplateImageItem(DBKey aKey)
        {
            this.list = new List<TemplateImage>();
            this.picIDs = new Dictionary<ETemplateType, string>();
            this.morePicIDs = new Dictionary<ETemplateType, Dictionary<string, string>>();
            this.dbKey = aKey;
            // The auth header is built once here and reused by every service call this instance
            // makes.
            this.header = AuthHeaderFactory.GetAuthHeaderByID(aKey.Key);
        }

        /// <summary>
        /// Only a non-empty result is cached, so a failed or empty load leaves no entry and a later
        /// lookup tries again.
        /// </summary>
        public void LoadOnePic(ETemplateType aType)
        {
            try
            {
                string s = this.LoadPic(aType, "");
                if (!string.IsNullOrEmpty(s))
                {
                    this.picIDs[aType] = s;
                }
            }
            catch (Exception exception)
            {
                ContextUtil.Get<ILogger>().Print.Error("TemplateImage.LoadOnePic:", exception);
            }
        }

        public void LoadMorePic(ETemplateType aType, string aName)
        {
            try
            {
                string s = this.LoadPic(aType, aName);
                if (!string.IsNullOrEmpty(s))
                {
                    if (!this.morePicIDs.ContainsKey(aType))
                    {
                        // The inner dictionary is created on first use for a type, so later names
                        // for that type share it.
                        this.morePicIDs[aType] = new Dictionary<string, string>();
                    }
                    this.morePicIDs[aType][aName] = s;
                }
            }
            catch (Exception exception)
            {
                ContextUtil.Get<ILogger>().Print.Error("TemplateImage.LoadMorePic:", exception);
            }
        }

        /// <summary>
        /// Returns the JSON of all image ids for the template and field, or null when the request
        /// fails, nothing matches, or any later page fails.
        /// </summary>
        private string LoadPic(ETemplateType t, string name)
        {
            try
            {
                ToolService svr = new ToolService(this.header);
                ListIdeaImagesRequestType request = new ListIdeaImagesRequestType();
                request.creativeTemplateId = (int) t;
                request.pageNo = 1;
                request.pageSize = 100;
                request.picFieldKey = name;
                ApiResult<ListIdeaImgaesResponseType> result = svr.ListIdeaImages(request);
                ListIdeaImgaesResponseType response = result.body;
                // A total count of zero counts as no result, so nothing is cached for it.
                if ((result.status != ResultStatus.Ok) || ((response == null) || (response.totalCount == 0)))
                {
                    return null;
                }
                else
                {
                    List<TemplateImage> data = new List<TemplateImage>();
                    data.AddRange(response.images);
                    // Page 1 is already fetched, so this runs from page 2 up to the total page
                    // count; with three pages it fetches pages 2 and 3.
                    for (int i = 2; i < (response.totalPage + 1); i++)
                    {
                        request.pageNo = i;
                        ApiResult<ListIdeaImgaesResponseType> pageResult = svr.ListIdeaImages(request);
                        ListIdeaImgaesResponseType pageResponse = pageResult.body;
                        // Images reach the shared list only after every page has come back, so a
                        // failed page here adds nothing.
                        if ((pageResult.status != ResultStatus.Ok) || (pageResponse == null))
                        {
                            return null;
                        }
                        data.AddRange(pageResponse.images);
                    }
                    List<long> ids = new List<long>();
                    foreach (TemplateImage item in data)
                    {
                        if (this.list.Find(a => a.id == item.id) == null)
                        {
                            this.list.Add(item);
                        }
                        // Each id is recorded whether or not its image was already held, so this
                        // load's list covers all its images.
                        ids.Add(item.id);
                    }
                    return JsonHelper.SerializeObject(ids);
                }
            }
            catch (Exception exception)
            {
                ContextUtil.Get<ILogger>().Print.Error("TemplateImageItem.LoadPic:", exception);
                return null;
            }
        }

        public List<TemplateImage> GetImages(ETemplateType aType)
        {
            try
            {
                if (!this.picIDs.ContainsKey(aType))
                {
                    this.LoadOnePic(aType);
                }
                // If the load above stored nothing, this lookup throws, and the catch turns it
                // into null.
                var imgIdStr = this.picIDs[aType];
                if (string.IsNullOrEmpty(imgIdStr))
                {
                    return null;
                }
                List<long> _IDs = JsonHelper.Deserialize<List<long>>(imgIdStr);
                if ((_IDs == null) || (_IDs.Count == 0))
                {
                    return null;
                }
                else
                {
                    // Images come back in the order of the shared list, not the order of the
                    // cached ids.
                    return this.list.FindAll(a => _IDs.Contains(a.id));
                }
            }
            catch (Exception exception)
            {
                ContextUtil.Get<ILogger>().Print.Error("TemplateImage.GetImages:", exception);
                return null;
            }
        }

        public List<TemplateImage> GetImages(ETemplateType aType, string aName)
        {
            try
            {
                if (!this.morePicIDs.ContainsKey(aType) || (!this.morePicIDs[aType].ContainsKey(aName)))
                {
                    this.LoadMorePic(aType, aName);
                }
                // As in the one-key overload, a load that stored nothing makes this lookup throw,
                // which ends in a logged null.
                var imgIdStr = this.morePicIDs[aType][aName];
                if (string.IsNullOrEmpty(imgIdStr))
                {
                    return null;
                }
                List<long> _IDs = JsonHelper.Deserialize<List<long>>(imgIdStr);
                if ((_IDs == null) || (_IDs.Count == 0))
                {
                    return null;
                }
                else
                {
                    return this.list.FindAll(a => _IDs.Contains(a.id));
                }
            }
            catch (Exception exception)
            {
                ContextUtil.Get<ILogger>().Print.Error("TemplateImage.GetImages:", exception);
                return null;
            }
        }
    }
}
