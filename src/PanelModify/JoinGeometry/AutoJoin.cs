using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTools.PanelModify.JoinGeometry;

/// <summary>
/// The work behind AutoJoin_Form's Join button, for one row of categories: finds the element pairs
/// of the active view and joins them. The window shows its progress through Progress.
/// </summary>
public class AutoJoin
{
	private readonly Document document;

	/// <summary>
	/// Called after each collected element and each pair taken in the join.
	/// </summary>
	public Action Progress = delegate { };

	public AutoJoin(Document document)
	{
		this.document = document;
	}

	/// <summary>
	/// First phase: collects pairs from the active view where one element is in each category,
	/// either order; same-category pairs drop out.
	/// </summary>
	public List<ElementPair> FindPairs(AutoJoinItem cats, ElementMulticategoryFilter elementType, bool onlyOverLaps)
	{
		List<ElementPair> pairs = new List<ElementPair>();
		CollectorToSolids collectorToSolids = new CollectorToSolids(document, document.ActiveView.Id, elementType, onlyOverLaps: onlyOverLaps);
		for (int i = 0; i < collectorToSolids.Solids.Count; i++)
		{
			Element element = document.GetElement(collectorToSolids.Solids[i].Item1);
			ElementDetail firstDetail = new ElementDetail
			{
				DesignOptionID = collectorToSolids.Solids[i].Item3,
				Element = element,
				Solids = collectorToSolids.Solids[i].Item2
			};
			Progress();
			// j starts at i and skips i, so each unordered pair is tested once. With 4 elements
			// that is 6 tests.
			for (int j = i; j < collectorToSolids.Solids.Count; j++)
			{
				if (i != j)
				{
					ElementDetail secondDetail = new ElementDetail
					{
						DesignOptionID = collectorToSolids.Solids[j].Item3,
						Element = document.GetElement(collectorToSolids.Solids[j].Item1),
						Solids = collectorToSolids.Solids[j].Item2
					};
					// Furniture on either side is never joined.
					if ((int)secondDetail.Element.Category.Id.ToLong() != (int)BuiltInCategory.OST_Furniture && element.Category.Id.ToLong() != (int)BuiltInCategory.OST_Furniture)
					{
						try
						{
							// A failed intersection test drops the pair.
							if (isIntersect(firstDetail, secondDetail, onlyOverLaps) && ((cats.cat1ID == (int)firstDetail.Element.Category.Id.ToLong() && cats.cat2ID == (int)secondDetail.Element.Category.Id.ToLong()) || (cats.cat1ID == (int)secondDetail.Element.Category.Id.ToLong() && cats.cat2ID == (int)firstDetail.Element.Category.Id.ToLong())))
							{
								pairs.Add(new ElementPair
								{
									elementA = firstDetail.Element,
									elementB = secondDetail.Element
								});
							}
						}
						catch
						{
						}
					}
				}
			}
		}
		return pairs;
	}

	/// <summary>
	/// Second phase: joins the pairs inside one transaction group. Returns the number of pairs
	/// joined or reordered.
	/// </summary>
	public int Join(List<ElementPair> pairs, AutoJoinItem cats, bool overWrite)
	{
		int joinedCount = 0;
		if (document != null && !document.IsReadOnly)
		{
			// Only runs when no transaction is already open on the document.
			if (!document.IsModifiable)
			{
				using (TransactionGroup transactionGroup = new TransactionGroup(this.document))
				{
					transactionGroup.Start("AutoJoin");
					bool commitGroup = true;
					for (int k = 0; k < pairs.Count; k++)
					{
						Progress();
						Element elementA = this.document.GetElement(pairs[k].elementA.Id);
						Element elementB = this.document.GetElement(pairs[k].elementB.Id);
						bool pairDone = false;
						// Each pair gets at most two attempts. The loop stops after one success or
						// a cancel.
						int attemptsLeft = 2;
						while (!pairDone && attemptsLeft > 0)
						{
							try
							{
								// Merges what the group holds, then reopens it for this pair.
								// Errors from Commit or Start here are ignored.
								transactionGroup.Assimilate();
								try
								{
									transactionGroup.Commit();
								}
								catch
								{
								}
								try
								{
									transactionGroup.Start("AutoJoin");
								}
								catch
								{
								}
								using (Transaction t = new Transaction(this.document, "Set joins for JoinGeometry"))
								{
									t.Start();
									// A wall pair that is already joined only has its order
									// switched and is counted; continue leaves the retry loop
									// because pairDone is set.
									if (skipJoinIfWallsConnected(elementA, elementB))
									{
										try
										{
											if (JoinGeometryUtils.AreElementsJoined(this.document, elementA, elementB))
											{
												joinedCount++;
												try
												{
													JoinGeometryUtils.SwitchJoinOrder(this.document, elementB, elementA);
												}
												catch
												{
												}
												t.Commit();
												pairDone = true;
												continue;
											}
										}
										catch
										{
										}
									}
									// Unjoins when B cuts A, so the join and switch below set the
									// order this pair needs.
									if (needSwitchOrder(cats.cat1ID, cats.cat2ID) && JoinGeometryUtils.AreElementsJoined(this.document, elementA, elementB) && JoinGeometryUtils.IsCuttingElementInJoin(this.document, elementB, elementA))
									{
										JoinGeometryUtils.UnjoinGeometry(this.document, elementA, elementB);
									}
									// Overwrite mode drops any existing join so it is rebuilt
									// below.
									if (overWrite && JoinGeometryUtils.AreElementsJoined(this.document, elementA, elementB))
									{
										JoinGeometryUtils.UnjoinGeometry(this.document, elementA, elementB);
									}
									// Non-wall pairs are always joined. Wall pairs are joined when they are not
									// joined yet (the cutting order of unjoined walls can't be asked).
									if (!skipJoinIfWallsConnected(elementA, elementB) || !JoinGeometryUtils.AreElementsJoined(this.document, elementA, elementB))
									{
										JoinGeometryUtils.JoinGeometry(this.document, elementA, elementB);
									}
									if (needSwitchOrder(cats.cat1ID, cats.cat2ID))
									{
										JoinGeometryUtils.SwitchJoinOrder(this.document, elementB, elementA);
									}
									t.Commit();
									joinedCount++;
									pairDone = true;
								}
							}
							catch (Autodesk.Revit.Exceptions.OperationCanceledException)
							{
								// A cancel skips the final commit, so disposing the group rolls
								// back all its work.
								commitGroup = false;
								pairDone = true;
							}
							catch
							{
							}
							attemptsLeft--;
						}
					}
					if (commitGroup)
					{
						transactionGroup.Commit();
					}
				}
			}
		}
		return joinedCount;
	}

	/// <summary>
	/// True only when both elements are walls or wall types.
	/// </summary>
	private bool skipJoinIfWallsConnected(Element elementA, Element elementB)
	{
		return (elementA is Wall || elementA is WallType) && (elementB is Wall || elementB is WallType);
	}

	/// <summary>
	/// Depends only on cat1, so swapping a row changes it. Floors/Walls gives true, Floors/Roofs
	/// false, Roofs/any true, Walls/Floors false. Both branches give the same result.
	/// </summary>
	private bool needSwitchOrder(int cat1ID, int cat2ID)
	{
		if (document.Application.VersionNumber == "2021")
		{
			return (cat1ID == (int)BuiltInCategory.OST_Floors && cat2ID != (int)BuiltInCategory.OST_Roofs) || cat1ID == (int)BuiltInCategory.OST_Roofs;
		}
		return ((cat1ID == (int)BuiltInCategory.OST_Floors) & (cat2ID != (int)BuiltInCategory.OST_Roofs)) || cat1ID == (int)BuiltInCategory.OST_Roofs;
	}

	/// <summary>
	/// With onlyOverlaps it needs an intersection with positive volume; zero-volume solids and
	/// failed boolean operations never count, and B's collected solids are cloned. Without it,
	/// both elements' geometry is read again and elements that only touch count too.
	/// </summary>
	private bool isIntersect(ElementDetail elementA, ElementDetail elementB, bool onlyOverlaps)
	{
		if (onlyOverlaps == false)
		{
			List<Solid> solidsA = getSolids(elementA.Element);
			List<Solid> solidsB = getSolids(elementB.Element);
			foreach (Solid solidA in solidsA)
			{
				if (solidA.Volume == 0.0)
				{
					continue;
				}
				foreach (Solid solidB in solidsB)
				{
					if (solidB.Volume == 0.0)
					{
						continue;
					}
					try
					{
						if (BooleanOperationsUtils.ExecuteBooleanOperation(solidA, solidB, BooleanOperationsType.Intersect).Volume > 0.0)
						{
							return true;
						}
					}
					catch
					{
					}
				}
			}
			return boxesMeet(elementA.Element, elementB.Element);
		}
		List<Solid> elementASolids = getSolids(elementA.Element);
		foreach (Solid solidA in elementASolids)
		{
			if (solidA.Volume == 0.0)
			{
				continue;
			}
			foreach (Solid solidB in elementB.Solids.Select(SolidUtils.Clone))
			{
				if (solidB.Volume == 0.0)
				{
					continue;
				}
				try
				{
					if (BooleanOperationsUtils.ExecuteBooleanOperation(solidA, solidB, BooleanOperationsType.Intersect).Volume > 0.0)
					{
						return true;
					}
				}
				catch
				{
				}
			}
		}
		return false;
	}

	/// <summary>
	/// True when the elements' boxes overlap or touch, within a small tolerance.
	/// </summary>
	private static bool boxesMeet(Element elementA, Element elementB)
	{
		const double tolerance = 1e-6;
		BoundingBoxXYZ a = elementA.get_BoundingBox(null);
		BoundingBoxXYZ b = elementB.get_BoundingBox(null);
		return a != null && b != null
			&& a.Min.X <= b.Max.X + tolerance && b.Min.X <= a.Max.X + tolerance
			&& a.Min.Y <= b.Max.Y + tolerance && b.Min.Y <= a.Max.Y + tolerance
			&& a.Min.Z <= b.Max.Z + tolerance && b.Min.Z <= a.Max.Z + tolerance;
	}

	/// <summary>
	/// Expands one level of instance geometry. Null geometry gives an empty list.
	/// </summary>
	private List<Solid> getSolids(Element el)
	{
		List<Solid> lst_Solids = new List<Solid>();
		GeometryElement geometryElement = el.get_Geometry(new Options());
		if (geometryElement != null)
		{
			foreach (GeometryObject geometryObject in geometryElement)
			{
				if (geometryObject is Solid solid)
				{
					lst_Solids.Add(solid);
				}
				else if (geometryObject is GeometryInstance geometryInstance)
				{
					lst_Solids.AddRange(geometryInstance.GetInstanceGeometry().OfType<Solid>());
				}
			}
		}
		return lst_Solids;
	}
}
