using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.ImportExport.Import
{
	public partial class ImportColumnSource
	{
		static ImportColumnSource()
		{
			QH360Column = new Dictionary<string, ImportColumnItem>();
			Add(QH360Column, EDataType.Plan, "计划名称", CPlan.Name);
			Add(QH360Column, EDataType.Plan, "计划启用/暂停", CPlan.Pause);
			Add(QH360Column, EDataType.Plan, "计划日预算", CPlan.Budget);
			Add(QH360Column, EDataType.Group, "单元名称", CGroup.Name);
			Add(QH360Column, EDataType.Group, "单元启用/暂停", CGroup.Pause);
			Add(QH360Column, EDataType.Group, "单元出价", CGroup.Price);
			Add(QH360Column, EDataType.Group, "单元否定关键词", CGroup.Negative);
			Add(QH360Column, EDataType.Group, "单元精确否定关键词", CGroup.ExactNegative);
			Add(QH360Column, EDataType.Keyword, "关键词", CKeyword.Word);
			Add(QH360Column, EDataType.Keyword, "关键词启用/暂停", CKeyword.Pause);
			Add(QH360Column, EDataType.Keyword, "关键词出价", CKeyword.Price);
			Add(QH360Column, EDataType.Keyword, "匹配模式", CKeyword.MatchType);
			Add(QH360Column, EDataType.Keyword, "关键词访问URL", CKeyword.VisitUrl);
			Add(QH360Column, EDataType.Keyword, "关键词移动访问URL", CKeyword.MobileVisitUrl);
			Add(QH360Column, EDataType.Idea, "创意标题", CIdea.Title);
			Add(QH360Column, EDataType.Idea, "创意描述1", CIdea.Desc1);
			Add(QH360Column, EDataType.Idea, "创意描述2", CIdea.Desc2);
			Add(QH360Column, EDataType.Idea, "创意启用/暂停", CIdea.Pause);
			Add(QH360Column, EDataType.Idea, "创意访问URL", CIdea.VisitUrl);
			Add(QH360Column, EDataType.Idea, "创意显示URL", CIdea.ShowUrl);
			Add(QH360Column, EDataType.Idea, "创意移动访问URL", CIdea.MobileVisitUrl);
			Add(QH360Column, EDataType.Idea, "创意移动显示URL", CIdea.MobileShowUrl);
			Add(QH360Column, EDataType.Phone, "电话号码", CPhone.Num);
			Add(QH360Column, EDataType.Phone, "电话启用/暂停", CPhone.Pause);
			Add(QH360Column, EDataType.Sublink, "附加链接描述", CSublink.Desc);
			Add(QH360Column, EDataType.Sublink, "附加链接URL", CSublink.DescUrl);
			Add(QH360Column, EDataType.Sublink, "附加链接启用/暂停", CSublink.Pause);
		}

		private static void Add(Dictionary<string, ImportColumnItem> aMap, EDataType aType, string aTitle, string aColumn)
		{
			aMap[aTitle] = new ImportColumnItem(aTitle) { DataType = aType, Column = aColumn };
		}
	}
}
