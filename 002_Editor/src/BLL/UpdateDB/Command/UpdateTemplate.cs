/*
 * Generates C# source text for update builder members from a map of property names to EDataType
 * values. For each entry, GetUpdateComm appends a block from GetOneUpdateComm (a doc comment, the
 * caller-supplied init snippet, BgCell paste statements and four builder methods) and then a list
 * method from GetListUpdateComm. All methods are static and share no state, and each returns a
 * string that its caller concatenates.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Editor.Domain.CommEnum;

namespace Editor.BLL.UpdateDB.Command
{
	public class UpdateTemplate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetUpdateComm(Dictionary<string, EDataType> mDic, Dictionary<EDataType, string> mBuilderDic, bool aIsTitleIndex = true)
		{
			StringBuilder stringBuilder = new StringBuilder();
			string listName = string.Empty;
			string proName = string.Empty;
			// A null mDic yields an empty string; mBuilderDic is read for every entry, so it must
			// be non-null whenever mDic has entries.
			if (mDic != null)
			{
				foreach (KeyValuePair<string, EDataType> item in mDic)
				{
					string value = "";
					// The first entry whose type has no snippet in mBuilderDic ends the whole
					// loop, so that entry and every entry enumerated after it emit nothing.
					if (!mBuilderDic.TryGetValue(item.Value, out value))
					{
						break;
					}
					stringBuilder.AppendLine(GetOneUpdateComm(item.Key, item.Value, mBuilderDic[item.Value], aIsTitleIndex));
					listName = item.Key + "List";
					// listName always ends with "List", so it has at least four characters and
					// Substring(3) cannot throw; for the key "EntAttr", listName is "EntAttrList"
					// and proName is "AttrList".
					proName = listName.Substring(3);
					stringBuilder.AppendLine(GetListUpdateComm(listName, proName));
				}
			}
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetOneUpdateComm(string aPropertyName, EDataType aType, string aInitBuilder, bool aIsTitleIndex = true)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("\t\t/// <summary>");
			stringBuilder.AppendLine("\t\t///  " + aPropertyName);
			stringBuilder.AppendLine("\t\t/// </summary>");
			stringBuilder.AppendLine(aInitBuilder);
			stringBuilder.AppendLine(GetOneBgCellUpdate(aPropertyName, aType, aIsTitleIndex));
			stringBuilder.AppendLine(GetOneEntClmMapValueBuilder(aPropertyName, aType));
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetOneBgCellUpdate(string aPropertyName, EDataType aType, bool aIsTitleIndex)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// The Util class name is built from the enum member name, so an EDataType member named
			// Text would produce TextUtil in the emitted code.
			stringBuilder.AppendLine("\t\t\tvar tUtil = new " + aType.ToString() + "Util(App.TempDBAPI, \"" + aPropertyName + "\");");
			stringBuilder.AppendLine("\t\t\tif (" + aType.ToString() + "Util.IsMergeCol) tUtil.PasteRangeForBg(tUtil.BgCellUtil, \"" + aPropertyName + "\");");
			// Two guarded paste calls are emitted, one passing the property name as a string and
			// one wrapping it in a DataRange; in the generated code both depend on the static
			// IsMergeCol.
			stringBuilder.AppendLine("\t\t\tif (" + aType.ToString() + "Util.IsMergeCol) tUtil.PasteRangeForBg(tUtil.BgCellUtil, new DataRange(\"" + aPropertyName + "\"));");
			if (aIsTitleIndex)
			{
				// Only when aIsTitleIndex is set does this emit a reassignment of tUtil,
				// built with the configured title column.
				stringBuilder.AppendLine("\t\t\ttUtil = new " + aType.ToString() + "Util(App.TempDBAPI, (int)PUB.ConfigTemplateInfo.TitleClm, \"" + aPropertyName + "\");");
			}
			// This unconditional static paste uses whichever tUtil is current, so with
			// aIsTitleIndex it reads the title-column instance.
			stringBuilder.AppendLine("\t\t\t" + aType.ToString() + "Util.PasteRangeForBg(tUtil.BgCellUtil, \"" + aPropertyName + "\");");
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetOneEntClmMapValueBuilder(string aPropertyName, EDataType aType)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("\t\tpublic " + aType.ToString() + "Builder Init" + aPropertyName + "ValueBuilder()");
			stringBuilder.AppendLine("\t\t{");
			stringBuilder.AppendLine("\t\t\treturn this;");
			stringBuilder.AppendLine("\t\t}");
			stringBuilder.AppendLine("\t\tpublic " + aType.ToString() + "Builder Update" + aPropertyName + "Builder()");
			stringBuilder.AppendLine("\t\t{");
			// The Update and Insert builders both emit SetDataType with the enum's integer value,
			// so they differ only in their method names.
			stringBuilder.AppendLine(string.Format("\t\t\treturn SetDataType({0});", (int)aType));
			stringBuilder.AppendLine("\t\t}");
			stringBuilder.AppendLine("\t\tpublic " + aType.ToString() + "Builder Insert" + aPropertyName + "Builder()");
			stringBuilder.AppendLine("\t\t{");
			stringBuilder.AppendLine(string.Format("\t\t\treturn SetDataType({0});", (int)aType));
			stringBuilder.AppendLine("\t\t}");
			stringBuilder.AppendLine("\t\tpublic " + aType.ToString() + "Builder Clear" + aPropertyName + "Comm()");
			stringBuilder.AppendLine("\t\t{");
			stringBuilder.AppendLine("\t\t\treturn ClearBuilder();");
			stringBuilder.AppendLine("\t\t}");
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetListUpdateComm(string aPropertyName, string aProName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("\t\t/// <summary>");
			stringBuilder.AppendLine("\t\t///  " + aPropertyName);
			stringBuilder.AppendLine("\t\t/// </summary>");
			// This emits only the signature and opening brace of UpdateComm; the body and closing
			// brace come from GetListItemUpdateComm, so the two must change together to keep the
			// braces balanced.
			stringBuilder.AppendLine("\t\t[MethodImpl(MethodImplOptions.NoInlining)]\r\n\t\tpublic " + aPropertyName + "Builder UpdateComm(List<EntAttrName> aAttrNames)\r\n\t\t{");
			stringBuilder.AppendLine(GetListItemUpdateComm(aPropertyName, aProName));
			return stringBuilder.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetListItemUpdateComm(string aPropertyName, string aProName)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Seven calls on the list property are emitted in a fixed order, from Clear through
			// Complete, each given the list name as a literal.
			stringBuilder.AppendLine("\t\t\t" + aProName + ".Clear(\"" + aPropertyName + "\");");
			stringBuilder.AppendLine("\t\t\t" + aProName + ".SetAttrNames(\"" + aPropertyName + "\", aAttrNames);");
			stringBuilder.AppendLine("\t\t\t" + aProName + ".Load(\"" + aPropertyName + "\");");
			stringBuilder.AppendLine("\t\t\t" + aProName + ".Update(\"" + aPropertyName + "\");");
			stringBuilder.AppendLine("\t\t\t" + aProName + ".Save(\"" + aPropertyName + "\");");
			stringBuilder.AppendLine("\t\t\t" + aProName + ".Refresh(\"" + aPropertyName + "\");");
			stringBuilder.AppendLine("\t\t\t" + aProName + ".Complete(\"" + aPropertyName + "\");\r\n\t\t\treturn this;\r\n\t\t}");
			return stringBuilder.ToString();
		}
	}
}
