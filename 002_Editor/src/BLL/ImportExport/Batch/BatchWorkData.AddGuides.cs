/*
 * Builds guide records from rows of batch-import text and inserts them into the editor database,
 * one for each check item stored under the guides-add key of the batch check result. For each item
 * it checks for cancellation and may first prepare the target group. It then fills a new MGuides
 * from defaults plus group and plan ids looked up in the check result, and maps consecutive
 * columns of the item's source row onto three sections, each a title followed by ten text/URL
 * pairs, and then a final pause column. The record goes through the BGuides repeat, backup and
 * validation steps, and its validation errors are stored as JSON in LocalStatus. It is then
 * inserted through a DAL command on the shared connection; grid and tree edit state are updated
 * only when the add type is not NewAdd, and progress is reported after every item.
 */
namespace Editor.BLL.ImportExport.Batch;

using System;
using System.Collections.Generic;
using System.Data.Common;
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Batch;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.DalInterface;
using Editor.DalInterface.Basic;

public partial class BatchWorkData
{
	/// <summary>
	/// Result of the batch check that AddGuides reads from. It supplies the items to add per data
	/// type, the selection settings (data type, add type, batch type and the source rows), and the
	/// maps from group and plan UUIDs to their ids.
	/// </summary>
	private BatchEditCheckResult checkResult;

	/// <summary>
	/// Running task: AddGuides polls its IsCancel flag before every item and passes its Key to the
	/// BGuides default and validation calls.
	/// </summary>
	private TaskCommand taskCommand;

	/// <summary>
	/// Supplies the connection on which each guide insert command is built and executed.
	/// </summary>
	private DBHelper dbHelper;

	/// <summary>
	/// Receives the data type, group UUID and UUID of each inserted guide, but only when the add
	/// type is not NewAdd.
	/// </summary>
	private GridIndexFactory gridIndexFactory;

	/// <summary>
	/// Receives the data type and group UUID of each inserted guide, under the same NewAdd
	/// condition as the grid index factory.
	/// </summary>
	private TreeEditStatusFactory treeEditStatusFactory;

	/// <summary>
	/// Splits a source row into columns and converts raw column text into URL and pause values for
	/// the guide record.
	/// </summary>
	private BatchWorkHelper batchWorkHelper;

	/// <summary>
	/// Inserts one guide for each guides-add check item and returns true once every item has been
	/// handled. It returns false early when the task is cancelled, when group preparation for a
	/// NewAdd guides selection fails, or when any step throws; only the throw case is logged. Each
	/// insert runs inside the loop, so items handled before such a stop have already been inserted
	/// and reported.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private bool AddGuides()
	{
		try
		{
			// The same key selects the item list and is passed to ReportProgress after each
			// insert.
			EBatchDataType key = EBatchDataType.GuidesAdd;
			// Items are handled in list order; an empty list inserts nothing and the method
			// returns true.
			List<BatchEditCheckItem> checkItems = checkResult.DicCheckItem[key];
			foreach (BatchEditCheckItem item in checkItems)
			{
				// Checked before any work on an item, so a cancel takes effect between inserts,
				// never partway through one.
				if (taskCommand.IsCancel)
				{
					return false;
				}
				// Group preparation runs only when guides were selected with NewAdd. It is called
				// once per item, so several items in one group call it with the same UUID. A false
				// result aborts the whole batch.
				if (checkResult.SelectInfo.DataType == EDataType.Guides && checkResult.SelectInfo.TypeOfAdd == AddType.NewAdd && !ProcessDataType(EDataType.Guides, item.GroupUuid))
				{
					return false;
				}
				// Defaults are applied first, so the assignments below overwrite them for group,
				// plan, UUID and every column field.
				MGuides jW_Guides = new MGuides();
				BGuides.SetAddDefault(taskCommand.Key, jW_Guides);
				jW_Guides.GroupUUID = item.GroupUuid;
				// Both ids come from lookups keyed by the item's UUIDs; if a lookup throws, the
				// catch below logs it and the method returns false.
				jW_Guides.GroupID = checkResult.DicGroupUuid[item.GroupUuid];
				jW_Guides.PlanUUID = item.PlanUuid;
				jW_Guides.PlanID = checkResult.DicPlanUuid[item.PlanUuid];
				// The item's ItemIndex becomes the guide's UUID, and the same value is later given
				// to the grid index factory.
				jW_Guides.UUID = item.ItemIndex;
				// The item's Line value indexes into the selected document rows to pick its source
				// text, which is then split into columns.
				string document = checkResult.SelectInfo.Document[item.Line];
				string[] batchLine = batchWorkHelper.GetBatchLine(document);
				// Column offset: Select batches start the guide fields at column 0, and every
				// other batch type skips two leading columns and starts at 2. With Select, Title1
				// is column 0 and Pause is column 63; otherwise Title1 is column 2 and Pause is
				// column 65.
				int num = 0;
				num = ((checkResult.SelectInfo.BatchType == EBatchEditSelectType.Select) ? 
				0 : 2);
				string pcId;
				// A row shorter than the current column gives an empty field instead of an index
				// error, so short rows leave their trailing fields blank. Each block below repeats
				// this read-and-unquote step for the next column.
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					// The first and last characters are dropped only when both are quotes. So "abc"
					// becomes abc, and "abc without a closing quote is kept as it is.
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// Fields follow a fixed order: a title and then ten text/URL pairs, repeated for
				// three sections, so each section spans 21 columns.
				jW_Guides.Title1 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					// The ends are checked together: a two-character value made only of two quotes
					// becomes empty, while a lone quote of length 1 is kept.
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text11 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// URL columns go through GetUrl after unquoting, even when the column was missing
				// and the value is empty.
				jW_Guides.Url11 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// Within the first section, counting Title1 as offset 0, text fields sit at odd
				// offsets and URL fields at even ones; Text12 is offset 3.
				jW_Guides.Text12 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url12 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text13 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url13 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text14 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url14 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text15 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// For a Select row with exactly ten columns, the last filled field is Text15 at
				// index 9. Url15 at index 10 and every field after it read as empty.
				jW_Guides.Url15 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text16 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url16 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text17 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url17 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text18 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url18 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text19 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url19 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// Text110 and Url110 close the first section at offsets 19 and 20.
				jW_Guides.Text110 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url110 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// The second section starts here at offset 21 with Title2. Its pairs use the first
				// section's layout, so here text fields fall on even offsets and URL fields on odd
				// ones.
				jW_Guides.Title2 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text21 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url21 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text22 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url22 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text23 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url23 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text24 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url24 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text25 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url25 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text26 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url26 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text27 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url27 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text28 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url28 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text29 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url29 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text210 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// Url210 at offset 41 ends the second section.
				jW_Guides.Url210 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// The third section starts at offset 42 with Title3.
				jW_Guides.Title3 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text31 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url31 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text32 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url32 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text33 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url33 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text34 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url34 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text35 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url35 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text36 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url36 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text37 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url37 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text38 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url38 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text39 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Url39 = (batchWorkHelper.GetUrl(pcId));
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				jW_Guides.Text310 = pcId;
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// Url310 at offset 62 is the last field of the third section.
				jW_Guides.Url310 = (batchWorkHelper.GetUrl(pcId));
				// The column one past the sections, offset 63, holds the pause value.
				num++;
				if (batchLine.Length <= num)
				{
					pcId = "";
				}
				else
				{
					pcId = batchLine[num];
					if (pcId.Length >= 2 && pcId[0] == '"' && pcId[pcId.Length - 1] == '"')
					{
						int length = pcId.Length;
						pcId = pcId.Substring(1, length - 2);
					}
				}
				// GetPause converts the pause text, even when the row ended early and the text is
				// empty.
				jW_Guides.Pause = (batchWorkHelper.GetPause(pcId));
				// These two BGuides calls run after every field is set and before validation, so
				// validation sees the record as they leave it.
				BGuides.UpdateRepeat(jW_Guides);
				BGuides.UpdateBak(jW_Guides);
				// Validation uses the task key and returns results per column; a null or empty
				// list means no errors.
				List<ValidResult> list = BGuides.ToValid(taskCommand.Key, jW_Guides);
				// Stays null when validation reports nothing.
				List<LocalStatusModel> list2 = null;
				if (list != null && list.Count > 0)
				{
					list2 = new List<LocalStatusModel>();
					// Only the column name and error code of each result are kept for storage.
					foreach (ValidResult item2 in list)
					{
						LocalStatusModel item3 = new LocalStatusModel
						{
							ColumnName = item2.ColumnName,
							ErrorCode = item2.ErrorCode
						};
						list2.Add(item3);
					}
				}
				// Without errors LocalStatus is the empty string, not an empty JSON array, so a
				// guide with no errors and one with errors differ in this column.
				if (list2 == null || list2.Count == 0)
				{
					jW_Guides.LocalStatus = "";
				}
				else
				{
					// Errors are stored as the JSON-serialized list of column/error pairs; the
					// guide is inserted whether it passed validation or not.
					jW_Guides.LocalStatus = JsonHelper.SerializeObject(list2);
				}
				// A new insert command is built on the shared connection for every item, filled
				// from the guide and executed at once.
				DbCommand insertCommand = DalFactory.EditorDB.Guides.GetInsertCommand(dbHelper.Conn);
				DalFactory.EditorDB.Guides.SetParameter(insertCommand, jW_Guides);
				DalFactory.EditorDB.Guides.ExecuteNonQuery(insertCommand);
				// For NewAdd neither the grid index nor the tree edit status is updated here. For
				// any other add type each inserted guide is registered with both: the grid by
				// group UUID and UUID, the tree by group UUID only.
				if (checkResult.SelectInfo.TypeOfAdd != AddType.NewAdd)
				{
					gridIndexFactory.Add(EDataType.Guides, jW_Guides.GroupUUID, jW_Guides.UUID);
					treeEditStatusFactory.Add(EDataType.Guides, jW_Guides.GroupUUID);
				}
				// Progress is reported once for each inserted item, under the guides-add key.
				ReportProgress(key);
			}
			// Reached only when every item was inserted with no cancellation or failure.
			return true;
		}
		catch (Exception ex)
		{
			// Any exception from the lookups, the helper calls, validation, serialization or the
			// insert ends the batch here. The message text comes from the string table and is
			// logged together with the exception.
			LogContext.GetLogger().Print.Error(global::StringTable.StringTable.GetString(92124), ex);
			// This is the same false that cancellation and group-preparation failure return, so
			// the return value alone does not tell the three cases apart.
			return false;
		}
	}
}
