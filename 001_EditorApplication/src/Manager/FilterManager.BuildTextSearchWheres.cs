/*
 * Turns the main filter's saved text-search terms for one data type into a tree of SqlWhere
 * conditions. BuildTextSearchWheres looks up the terms for the requested EDataType and checks
 * SearchIsAccurate. In exact mode it builds Equal nodes (one term) or In nodes (several terms)
 * itself. In fuzzy mode it hands the terms to AppendFuzzyWhere or AppendFuzzyWheres. All column
 * nodes hang under one wrapper, so the returned list is empty or holds exactly one element. The
 * method is private static, so only the FilterManager partial class can call it.
 */
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Filter;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using AppLogging;
using EditorDB = Editor.Domain.EditorDB;

namespace Editor.Application.Manager
{
	/// <summary>
	/// 筛选管理类
	/// <para>管理整个软件的所有筛选条件</para>
	/// </summary>
	public partial class FilterManager
	{
		/// <summary>
		/// 获取查询条件 
		/// <para>根据筛选器中正在工作的筛选条件,获取管理相应的查询条件</para>
		/// 2024-05-06 加入日志捕获 
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private static List<SqlWhere> BuildTextSearchWheres(EDataType type)
		{
			// Every path returns this list, never null. It is empty when the type has no saved
			// search, when the term list is empty, when the type has no case, or when an exception
			// is caught. Otherwise it holds one wrapper node whose children carry the column
			// matches.
			List<SqlWhere> WhereList = new List<SqlWhere>();
			// The try covers the dictionary lookup and every switch case. An exception from
			// building the nodes is logged in the catch, and the caller still receives a list
			// instead of the exception.
			try
			{
				MTextSearch mTextSearch = new MTextSearch();
				//主界面的筛选条件

				#region 1.文本筛选
				if (MainFilter.TextSearch.TryGetValue(type, out mTextSearch))
				{
					// Every per-column match is nested under this one wrapper node. The wrapper
					// joins the caller's other conditions with AND and has no search sign of
					// its own. The child nodes' Connection values only decide how the children
					// combine inside this group.
					SqlWhere sqlWhere = new SqlWhere();
					sqlWhere.Connection = ESqlConnectionSign.And;
					sqlWhere.Search = ESqlSearchSign.None;
					// Children are appended in the order the code lists the columns. A
					// single-column type ends with one child. The keyword batch path can end with
					// several In nodes. Multi-column types get one node per column.
					sqlWhere.Wheres = new List<SqlWhere>();
					// SearchIsAccurate picks the branch: exact mode builds Equal/In nodes inline
					// here, and fuzzy mode delegates to the helpers in the else branch. Both
					// branches handle the same thirteen data types with the same column names in
					// the same order. A column added to one branch is not picked up by the other
					// unless it is added there too.
					if (mTextSearch.SearchIsAccurate)
					{
					#region 精确搜索
					// Only one case runs, and each case adds the wrapper to WhereList at most
					// once, so the result never holds more than one element. Types with no case
					// fall to default and leave the list empty.
					switch (type)
					{
						// Plan matches only the Name column of the plan table. One term becomes
						// Name = term and several become Name IN (terms). The child's And
						// connection has no sibling inside the wrapper, so it only matters to how
						// the builder reads a single child.
						case EDataType.Plan:
							{
								//1.计划名的内容
								if (mTextSearch.SearchText.Count == 0)
								{
									// Returning here skips adding the wrapper. An empty term list
									// therefore gives the caller no condition at all rather than
									// an empty group. The same early return appears in every exact
									// case.
									return WhereList;
								}
								else if (mTextSearch.SearchText.Count == 1)
								{
									// A single term is passed as the string itself with Equal, not
									// as a one-element array. This node's Value is therefore a
									// scalar, while the multi-term node's Value is a string array.
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Plan.TableName,
										ColumnName = "Name",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.Equal,
											  
									});
									// The wrapper is added only after its child is in place, so
									// this path never hands the caller a group without children.
									WhereList.Add(sqlWhere);
								}
								else if (mTextSearch.SearchText.Count > 1)
								{
									// With two or more terms, the whole list is copied to an array
									// and matched with In. For example, terms "a", "b", "c" give
									// one child Name IN ("a","b","c"), which matches a row whose
									// name equals any of them. Unlike the keyword case, this path
									// does not split the list into 500-term batches.
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Plan.TableName,
										ColumnName = "Name",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.In,

									});
									WhereList.Add(sqlWhere);
								}

								break;
							}

						// Group follows the Plan pattern on the group table's Name column. It
						// returns early when there are no terms, uses Equal for one term and In
						// for several.
						case EDataType.Group:
							{
								//2.单元名的内容
								if (mTextSearch.SearchText.Count == 0)
								{
									// As with Plan, an empty list leaves WhereList empty and skips
									// the switch's break, so the result carries no group
									// condition.
									return WhereList;
								}
								else if (mTextSearch.SearchText.Count == 1)
								{
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Group.TableName,
										ColumnName = "Name",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.Equal,

									});
									WhereList.Add(sqlWhere);
								}
								else if (mTextSearch.SearchText.Count > 1)
								{
									// Any number of terms goes into this single In node; there is
									// no batching here.
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Group.TableName,
										ColumnName = "Name",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.In,

									});
									WhereList.Add(sqlWhere);
								}

								break;
							}

						// Keyword is the only exact case that splits a large term list into
						// several In nodes. A single term still uses one Equal node on Name.
						case EDataType.Keyword:
							{
								//3.关键词内容格式化
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else if (mTextSearch.SearchText.Count == 1)
								{
									// The single term is used exactly as stored, without Trim;
									// only the multi-term path below trims each entry.
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Keyword.TableName,
										ColumnName = "Name",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.Equal,

									});
									WhereList.Add(sqlWhere);
								}
								else if (mTextSearch.SearchText.Count > 1)
								{
									//搜索的数量大于1,分割后另外处理
									bool FlagAnd = true;
									//一次查询中in方法只能支持500个条件，
									//超过部分需要分组另外查，并且联合OR条件

									//1.首先格式化项目
									List<string> ss = new List<string>();
									// Each term is trimmed before batching, so " abc " and "abc"
									// produce the same value. When the buffer reaches 500 it is
									// flushed as one In node and cleared. With 1200 terms, for
									// example, a node with And is added after the 500th term and a
									// node with OR after the 1000th. The last 200 stay in ss for
									// the remainder step.
									foreach (string item in mTextSearch.SearchText)
									{
										ss.Add(item.Trim());
										// Because the test is >= 500, the buffer flushes at
										// exactly 500, so no In node built in this loop holds more
										// than 500 values.
										if (ss.Count >= 500)
										{
											// ss.ToArray() copies the buffer into a new array, so
											// clearing ss right afterwards does not empty the
											// values already stored in this node. FlagAnd is still
											// true only for the first flush, which gives that node
											// And; every later full batch gets OR.
											sqlWhere.Wheres.Add(
											new SqlWhere()
											{
												TableName = EditorDB.JW_Keyword.TableName,
												ColumnName = "Name",
												Value = ss.ToArray(),
												Connection = FlagAnd ? ESqlConnectionSign.And : ESqlConnectionSign.OR,
												Search = ESqlSearchSign.In,

											});
											ss.Clear();
											// After the first flush only OR is used, so the second
											// and later batches are chained to the first with OR
											// inside the wrapper.
											FlagAnd = false;
										}
									}
									// Terms left after the last full batch form one final In node.
									// With 1200 terms it holds the last 200. With exactly 1000
									// terms, ss is already empty after the second flush and no
									// extra node is added. This node always carries OR, even when
									// it is the only batch: for example, 30 terms give a single In
									// node with OR.
									if (ss.Count > 0)
									{
										// Built from ss.ToArray() like the full batches, so the
										// ss.Clear() below does not change the stored values.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Keyword.TableName,
										ColumnName = "Name",
										Value = ss.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										ss.Clear();
									}

									// The wrapper is added once, after all batches, so the caller
									// receives one group however many batches were made.
									WhereList.Add(sqlWhere);

								}

								break;
							}
						// Idea searches three text columns. Each column gets its own child with
						// OR, so inside the wrapper the group reads as an Idea match OR an
						// Add_Idea match OR a Mobile_Idea match.
						case EDataType.Idea:
							{
								// The empty check comes first, as in every exact case. The
								// one-term and many-term blocks below only run when at least one
								// term exists.
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									//这里一次搜索3个内容
									if (mTextSearch.SearchText.Count == 1)
									{
										// With one term, the same string is compared with Equal
										// against each of the three columns in turn.
										sqlWhere.Wheres.Add(new SqlWhere()
										{
											TableName = EditorDB.JW_Idea.TableName,
											ColumnName = "Idea",
											Value = mTextSearch.SearchText[0],
											Connection = ESqlConnectionSign.OR,
											Search = ESqlSearchSign.Equal,
										});

										// Second column of the three; it is given the same value
										// and the same OR connection as the first.
										sqlWhere.Wheres.Add(new SqlWhere()
										{
											TableName = EditorDB.JW_Idea.TableName,
											ColumnName = "Add_Idea",
											Value = mTextSearch.SearchText[0],
											Connection = ESqlConnectionSign.OR,
											Search = ESqlSearchSign.Equal,
										});

										sqlWhere.Wheres.Add(new SqlWhere()
										{
											TableName = EditorDB.JW_Idea.TableName,
											ColumnName = "Mobile_Idea",
											Value = mTextSearch.SearchText[0],
											Connection = ESqlConnectionSign.OR,
											Search = ESqlSearchSign.Equal,
										});

										WhereList.Add(sqlWhere);
									}
									// This is a separate if, not an else-if, but the counts make
									// the two blocks exclusive. At most one of them fills the
									// wrapper and adds it.
									if (mTextSearch.SearchText.Count > 1)
									{
										// With several terms, each of the three columns gets its
										// own In node over the full term list. Each node is built
										// from its own ToArray call, and there is no 500-term
										// splitting.
										sqlWhere.Wheres.Add(new SqlWhere()
										{
											TableName = EditorDB.JW_Idea.TableName,
											ColumnName = "Idea",
											Value = mTextSearch.SearchText.ToArray(),
											Connection = ESqlConnectionSign.OR,
											Search = ESqlSearchSign.In,
										});

										sqlWhere.Wheres.Add(new SqlWhere()
										{
											TableName = EditorDB.JW_Idea.TableName,
											ColumnName = "Add_Idea",
											Value = mTextSearch.SearchText.ToArray(),
											Connection = ESqlConnectionSign.OR,
											Search = ESqlSearchSign.In,
										});

										sqlWhere.Wheres.Add(new SqlWhere()
										{
											TableName = EditorDB.JW_Idea.TableName,
											ColumnName = "Mobile_Idea",
											Value = mTextSearch.SearchText.ToArray(),
											Connection = ESqlConnectionSign.OR,
											Search = ESqlSearchSign.In,
										});

										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						// Phone matches only the Phone_Idea column and follows the Plan pattern.
						// The single child uses And, Equal for one term and In for several.
						case EDataType.Phone:
							{
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else if (mTextSearch.SearchText.Count == 1)
								{
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Phone.TableName,
										ColumnName = "Phone_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.Equal,

									});
									WhereList.Add(sqlWhere);
								}
								else if (mTextSearch.SearchText.Count > 1)
								{
									// All terms go into one In node on Phone_Idea, however many
									// there are.
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Phone.TableName,
										ColumnName = "Phone_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.In,

									});
									WhereList.Add(sqlWhere);
								}

								break;
							}

						// Windows searches four columns: PC_Words, PC_Idea, Mobile_Words and
						// Mobile_Idea. Each is an OR child, so a row matches when any of them
						// equals the term or is in the term list.
						case EDataType.Windows:

							#region 窗口模块
							{
								//搜索的时候会统计所有的模块数据

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{
										// For one term, four Equal nodes share the same value. The
										// order of these calls is the order the nodes sit in the
										// wrapper.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "Mobile_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										WhereList.Add(sqlWhere);
									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// For several terms, each of the four columns gets an In
										// node over the whole list, so n terms give four lists of
										// n values each.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Windows.TableName,
										ColumnName = "Mobile_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						#endregion

						// Guides uses the Windows pattern with only three columns: PC_Words,
						// PC_Idea and Mobile_Words, and no Mobile_Idea. The fuzzy branch uses the
						// same three, so both modes search the same fields.
						case EDataType.Guides:
							#region 指南模块
							{
								//搜索的时候会统计所有的模块数据

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{
										// One term gives three Equal nodes on the guides table,
										// each with OR.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Guides.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Guides.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Guides.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										WhereList.Add(sqlWhere);

									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// Several terms give three In nodes over the full list.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Guides.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Guides.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Guides.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						#endregion


						// Lists adds PC_PromotionWords and MobilePromotionWords to the four
						// Windows columns, six OR children in total. One term produces six Equal
						// nodes; several terms produce six In nodes.
						case EDataType.Lists:
							#region 列表
							{
								//搜索的时候会统计所有的模块数据

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "Mobile_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										// The promotion-word columns come last in both the
										// one-term and many-term blocks, and in the fuzzy column
										// array.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "PC_PromotionWords",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "MobilePromotionWords",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										WhereList.Add(sqlWhere);
									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// Each of the six In nodes gets its own copy of the term
										// array; none is split into batches.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "Mobile_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "PC_PromotionWords",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Lists.TableName,
										ColumnName = "MobilePromotionWords",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						#endregion

						// Links matches the terms against ten ID and code columns of the links
						// table, one OR child per column. A single term "123" therefore yields ten
						// Equal nodes: EditorID = "123" OR BaiduSpreadID = "123", and so on
						// through ShortSublink.
						case EDataType.Links:
							#region 链接
							{
								//链接使用渠道ID进行查询，
								//链接对应的是渠道ID的关系

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{
										// The first of ten Equal nodes, all with the same value
										// and OR, in the column order that the fuzzy branch also
										// uses.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "EditorID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "BaiduSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "QihooSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "SogouSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "SouGouCode",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "SelfSignatureID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "Three60SpeadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "Three60Code",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "ThreeSixtyShortSublink",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "ShortSublink",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										// The wrapper now holds ten children and is added once.
										WhereList.Add(sqlWhere);
									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// With several terms, each of the ten columns receives an
										// In node holding the full term list, so n terms produce
										// ten nodes of n values. For example, 700 terms give ten
										// In lists of 700 values, since only the keyword case
										// splits at 500.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "EditorID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "BaiduSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "QihooSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "SogouSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "SouGouCode",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "SelfSignatureID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "Three60SpeadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "Three60Code",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "ThreeSixtyShortSublink",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Links.TableName,
										ColumnName = "ShortSublink",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						#endregion


						// PC short sublinks use the same ten column names as Links, on the PC
						// short-sublink table. The same names appear in the mobile case and in the
						// fuzzy branch.
						case EDataType.PCShortSublinks:
							#region PC短链
							{
								//PC短链使用渠道ID进行查询，
								//短链对应的是渠道ID的关系

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{

										// One term gives ten Equal nodes on this table, each with
										// OR.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "EditorID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "BaiduSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "QihooSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "SogouSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "SouGouCode",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "SelfSignatureID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "Three60SpeadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "Three60Code",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "ThreeSixtyShortSublink",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "ShortSublink",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										WhereList.Add(sqlWhere);
									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// Several terms give ten In nodes over the full list, one
										// per column.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "EditorID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "BaiduSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "QihooSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "SogouSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "SouGouCode",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "SelfSignatureID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "Three60SpeadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "Three60Code",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "ThreeSixtyShortSublink",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_PCShortSublinks.TableName,
										ColumnName = "ShortSublink",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						#endregion

						// Mobile short sublinks repeat the ten-column pattern. The only difference
						// from the PC case is the table name taken from JW_MobileShortSublinks.
						case EDataType.MobileShortSublinks:
							{
								//MOBILE短链使用渠道ID进行查询，
								//短链对应的是渠道ID的关系

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{
										// Same ten Equal nodes as the PC case, on the mobile
										// table.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "EditorID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "BaiduSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "QihooSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "SogouSpreadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "SouGouCode",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "SelfSignatureID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "Three60SpeadID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "Three60Code",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "ThreeSixtyShortSublink",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "ShortSublink",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										WhereList.Add(sqlWhere);
									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// Same ten In nodes as the PC case, on the mobile table.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "EditorID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "BaiduSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "QihooSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "SogouSpreadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "SouGouCode",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "SelfSignatureID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "Three60SpeadID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "Three60Code",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "ThreeSixtyShortSublink",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_MobileShortSublinks.TableName,
										ColumnName = "ShortSublink",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}

						// Short guides use the four Windows columns, including Mobile_Idea, unlike
						// Guides, which stops at three.
						case EDataType.ShortGuides:
							#region 短链指南
							{
								//搜索的时候会统计所有的模块数据

								//这里搜索就是比较特殊的，
								//所以需要处理
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else
								{
									if (mTextSearch.SearchText.Count == 1)
									{
										// One term gives four Equal nodes with OR on the
										// short-guides table.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "Mobile_Idea",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.Equal,

									});
										WhereList.Add(sqlWhere);
									}
									if (mTextSearch.SearchText.Count > 1)
									{

										// Several terms give four In nodes over the full list.
										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "PC_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "PC_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "Mobile_Words",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});

										sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_ShortGuides.TableName,
										ColumnName = "Mobile_Idea",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.OR,
										Search = ESqlSearchSign.In,

									});
										WhereList.Add(sqlWhere);
									}
								}

								break;
							}
						#endregion

						// Sublink matches only Sublink_ID, with Equal for one term and In for
						// several. The single child uses And.
						case EDataType.Sublink:
							{
								//关键词内容格式化
								if (mTextSearch.SearchText.Count == 0)
								{
									return WhereList;
								}
								else if (mTextSearch.SearchText.Count == 1)
								{
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Sublink.TableName,
										ColumnName = "Sublink_ID",
										Value = mTextSearch.SearchText[0],
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.Equal,

									});
									WhereList.Add(sqlWhere);
								}
								else if (mTextSearch.SearchText.Count > 1)
								{
									// All terms go into one In node on Sublink_ID, without
									// batching.
									sqlWhere.Wheres.Add(
									new SqlWhere()
									{
										TableName = EditorDB.JW_Sublink.TableName,
										ColumnName = "Sublink_ID",
										Value = mTextSearch.SearchText.ToArray(),
										Connection = ESqlConnectionSign.And,
										Search = ESqlSearchSign.In,

									});

									WhereList.Add(sqlWhere);

								}
								break;
							}
						// For types with no case, the wrapper was built but is never added, so the
						// method returns no text condition for them.
						default:
							break;

					}
					#endregion
					}
					else
					{
					#region 模糊搜索
					// The fuzzy switch has no default and no early returns. A case with an empty
					// term list, or a type with no case, skips adding the wrapper and reaches the
					// final return with an empty list.
					switch (type)
					{
						case EDataType.Plan:
							if (mTextSearch.SearchText.Count != 0)
							{
								// The wrapper is passed to the helper by ref, so WhereList.Add on
								// the next line adds whatever node sqlWhere refers to once the
								// helper returns. The whole term list is handed over as is; this
								// method does no trimming or 500-term splitting for fuzzy
								// searches.
								AppendFuzzyWhere(ref sqlWhere, EditorDB.JW_Plan.TableName, "Name", mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Group:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Group uses the single-column helper on Name, like Plan.
								AppendFuzzyWhere(ref sqlWhere, EditorDB.JW_Group.TableName, "Name", mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Keyword:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Keyword fuzzy search goes through the same single-column helper
								// as Plan and Group, so the 500-term batching of the exact branch
								// is not applied here.
								AppendFuzzyWhere(ref sqlWhere, EditorDB.JW_Keyword.TableName, "Name", mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Idea:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Multi-column types call AppendFuzzyWheres with the column names
								// as an array. The names and their order match the exact branch
								// for the same type, here Idea, Add_Idea and Mobile_Idea.
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_Idea.TableName, new string[] { "Idea", "Add_Idea", "Mobile_Idea" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Phone:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Phone passes only Phone_Idea, as in its exact case.
								AppendFuzzyWhere(ref sqlWhere, EditorDB.JW_Phone.TableName, "Phone_Idea", mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Windows:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Windows passes the same four columns as its exact case.
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_Windows.TableName, new string[] { "PC_Words", "PC_Idea", "Mobile_Words", "Mobile_Idea" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Guides:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Guides passes three columns, the same three as its exact case,
								// with no Mobile_Idea.
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_Guides.TableName, new string[] { "PC_Words", "PC_Idea", "Mobile_Words" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Lists:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Lists passes the six columns in the same order as its exact
								// case, with the promotion-word columns last.
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_Lists.TableName, new string[] { "PC_Words", "PC_Idea", "Mobile_Words", "Mobile_Idea", "PC_PromotionWords", "MobilePromotionWords" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Links:
							if (mTextSearch.SearchText.Count != 0)
							{
								// This ten-column array is identical for Links, PCShortSublinks
								// and MobileShortSublinks; only the table name changes between the
								// three calls.
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_Links.TableName, new string[] { "EditorID", "BaiduSpreadID", "QihooSpreadID", "SogouSpreadID", "SouGouCode", "SelfSignatureID", "Three60SpeadID", "Three60Code", "ThreeSixtyShortSublink", "ShortSublink" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.PCShortSublinks:
							if (mTextSearch.SearchText.Count != 0)
							{
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_PCShortSublinks.TableName, new string[] { "EditorID", "BaiduSpreadID", "QihooSpreadID", "SogouSpreadID", "SouGouCode", "SelfSignatureID", "Three60SpeadID", "Three60Code", "ThreeSixtyShortSublink", "ShortSublink" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.MobileShortSublinks:
							if (mTextSearch.SearchText.Count != 0)
							{
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_MobileShortSublinks.TableName, new string[] { "EditorID", "BaiduSpreadID", "QihooSpreadID", "SogouSpreadID", "SouGouCode", "SelfSignatureID", "Three60SpeadID", "Three60Code", "ThreeSixtyShortSublink", "ShortSublink" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.ShortGuides:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Short guides pass the four Windows columns, including
								// Mobile_Idea.
								AppendFuzzyWheres(ref sqlWhere, EditorDB.JW_ShortGuides.TableName, new string[] { "PC_Words", "PC_Idea", "Mobile_Words", "Mobile_Idea" }, mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
						case EDataType.Sublink:
							if (mTextSearch.SearchText.Count != 0)
							{
								// Sublink fuzzy search uses Sublink_ID, the same single column as
								// the exact case.
								AppendFuzzyWhere(ref sqlWhere, EditorDB.JW_Sublink.TableName, "Sublink_ID", mTextSearch.SearchText);
								WhereList.Add(sqlWhere);
							}
							break;
					}
					#endregion
					}
				}
				#endregion
				// This return is reached when the type has no saved search, after any fuzzy case,
				// or after an exact case ends with break. The list is either empty or holds the
				// one wrapper.
				return WhereList;

			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown. Each case adds the wrapper only as its
				// last step, so an exception while building children leaves WhereList empty for
				// the caller.
				LoggerHost.Log.Print.Error(ex);
			}
			// Only the catch path reaches this line, because the try block always returns at its
			// final return or earlier.
			return WhereList;
		}
	}
}
