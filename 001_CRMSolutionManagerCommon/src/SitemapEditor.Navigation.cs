/*
 * Presents a parsed SiteMap XML document as an editable navigation pane: setting Document turns
 * the SiteMap root into Area, Group and SubArea objects and builds one nav bar group per Area,
 * each holding a tree list bound to that Area. Selection reaches SetCurrentObject from two places:
 * group expansion through GroupFocused, and tree focus changes through
 * TreelistTemp_FocusedNodeChanged. SetCurrentObject commits pending edits on the old object, then
 * rebinds the editors, labels, tooltips and grids to the new one. Drag and drop inside a tree list
 * reorders or reparents items of the same type. The icon code shares ImageInfos, keyed by image
 * path, with ImageCollectionIcons, and finds collection indices by image reference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM_Solution_Manager_Common.XMLObjects;
using System.Xml.Linq;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011.Metadata;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Xrm.Sdk;
using CustomControls;

namespace CRM_Solution_Manager_Common
{
	public partial class SitemapEditor : DevExpress.XtraEditors.XtraUserControl
	{
		#region Navigation Methods

		/// <summary>
		/// Tries image sources in a fixed order: the element's Icon, then a SubArea's
		/// OutlookShortcutIcon, then the icons from a SubArea's entity metadata; the first key
		/// found in ImageInfos wins. A non-empty Icon that isn't loaded does not fall through to
		/// the other sources, and a set but unloaded OutlookShortcutIcon skips the entity lookup;
		/// both end with no image.
		/// </summary>
		void UpdateTreelistNodeImage(TreeListNode Node)
		{
			if (Node == null)
			{
				return;
			}

			DevExpress.XtraTreeList.TreeList TreelistTemp = Node.TreeList;

			// The data record is the bound sitemap object; a node bound to anything else ends with
			// index -1.
			BaseSiteMapControl ElementTemp = TreelistTemp.GetDataRecordByNode(Node) as BaseSiteMapControl;
			if (ElementTemp != null)
			{
				if (!string.IsNullOrEmpty(ElementTemp.Icon))
				{
					if (ImageInfos.ContainsKey(ElementTemp.Icon))
					{
						System.Drawing.Image image = ImageInfos[ElementTemp.Icon].Image;
						// The index is looked up by image reference, so the Image held in
						// ImageInfos must be the same instance that went into the collection, as
						// AddImageToCollection ensures.
						Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
						TreelistTemp.RefreshNode(Node);
						return;
					}
				}
				else
				{
					if (ElementTemp is SubArea && !string.IsNullOrEmpty(((SubArea)ElementTemp).OutlookShortcutIcon))
					{
						SubArea SubAreaNode = ElementTemp as SubArea;
						if (ImageInfos.ContainsKey(SubAreaNode.OutlookShortcutIcon))
						{
							System.Drawing.Image image = ImageInfos[SubAreaNode.OutlookShortcutIcon].Image;
							Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
							TreelistTemp.RefreshNode(Node);
							return;
						}
					}
					else
					{
						if (ElementTemp is SubArea && !string.IsNullOrEmpty(((SubArea)ElementTemp).Entity))
						{
							SubArea SubAreaTemp = ElementTemp as SubArea;

							// The match is case-insensitive because both names are lowered; the
							// first matching entity is used.
							EntityMetadata EntityInfo = mEntityInfos.Where(EntityMeta => EntityMeta.LogicalName.ToLower() == SubAreaTemp.Entity.ToLower()).FirstOrDefault();
							if (EntityInfo != null)
							{
								// Small, then medium, then large icon names are tried, and the
								// chosen name is looked up with a "$webresource:" prefix, e.g.
								// "new_icon.png" is looked up as "$webresource:new_icon.png".
								string Image = EntityInfo.IconSmallName;
								if (string.IsNullOrEmpty(Image))
								{
									Image = EntityInfo.IconMediumName;
								}
								if (string.IsNullOrEmpty(Image))
								{
									Image = EntityInfo.IconLargeName;
								}
								if (!string.IsNullOrEmpty(Image) && ImageInfos.ContainsKey("$webresource:" + Image))
								{
									Image = "$webresource:" + Image;
									System.Drawing.Image image = ImageInfos[Image].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}

								// When no web resource icon is loaded, default image URLs are
								// tried in this order: ribbon, 18 BMP, 18 GIF, 18 PNG, then the
								// BMP, GIF and PNG defaults.
								if (ImageInfos.ContainsKey(EntityInfo.DefaultRibbonImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.DefaultRibbonImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
								else if (ImageInfos.ContainsKey(EntityInfo.Default18BMPImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.Default18BMPImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
								else if (ImageInfos.ContainsKey(EntityInfo.Default18GIFImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.Default18GIFImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
								else if (ImageInfos.ContainsKey(EntityInfo.Default18PNGImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.Default18PNGImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
								else if (ImageInfos.ContainsKey(EntityInfo.DefaultBMPImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.DefaultBMPImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
								else if (ImageInfos.ContainsKey(EntityInfo.DefaultGIFImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.DefaultGIFImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
								else if (ImageInfos.ContainsKey(EntityInfo.DefaultPNGImageURL))
								{
									System.Drawing.Image image = ImageInfos[EntityInfo.DefaultPNGImageURL].Image;
									Node.StateImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(image);
									TreelistTemp.RefreshNode(Node);
									TreelistTemp.InvalidateNode(Node);
									return;
								}
							}
						}
					}
				}
			}
			// Reached on every miss; -1 clears any image the node showed before.
			Node.StateImageIndex = -1;
			TreelistTemp.RefreshNode(Node);
			TreelistTemp.InvalidateNode(Node);
		}

		/// <summary>
		/// Created on first access, so callers never get null; each image path maps to one entry.
		/// </summary>
		Dictionary<string, ImageInfo> ImageInfos
		{
			get
			{
				if (mImageInfos == null)
				{
					mImageInfos = new Dictionary<string, ImageInfo>();
				}
				return mImageInfos;
			}
		}

		/// <summary>
		/// A path already present is ignored, so through this method each path adds its image to
		/// ImageCollectionIcons at most once.
		/// </summary>
		void AddImageToCollection(ImageInfo Image)
		{
			if (!ImageInfos.ContainsKey(Image.ImagePath))
			{
				ImageInfos.Add(Image.ImagePath, Image);
				ImageCollectionIcons.ImageSource.AddImage(Image.Image);
			}
		}

		/// <summary>
		/// Rebuilds both icon combo boxes from ImageInfos. Each item uses the path as its value and
		/// the collection position as its image index, and entries whose image isn't in the
		/// collection (index -1) are left out.
		/// </summary>
		void RefreshImageComboboxes()
		{
			ImageComboBoxEditIcon.Properties.Items.Clear();
			ImageComboBoxEditOutlookShortcutIcon.Properties.Items.Clear();

			foreach (ImageInfo Item in ImageInfos.Values)
			{
				int Index = ImageCollectionIcons.ImageSource.Images.IndexOf(Item.Image);
				if (Index >= 0)
				{
					ImageComboBoxEditIcon.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Item.ImagePath, Index));
					ImageComboBoxEditOutlookShortcutIcon.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Item.ImagePath, Index));
				}
			}
		}

		/// <summary>
		/// Downloads the image at a relative URL over the current connection and registers it.
		/// Empty paths and already loaded paths are skipped, so each path is downloaded once.
		/// </summary>
		void LoadImage(string ImagePath)
		{
			if (!string.IsNullOrEmpty(ImagePath) && !ImageInfos.ContainsKey(ImagePath))
			{
				AddImageToCollection(new ImageInfo(ImagePath, ImageHelper.DownloadImageFromRelativeURL(ImagePath, mConnectionInfo)));
			}
		}

		#endregion

		#region Document Code

		/// <summary>
		/// A non-null value parses its SiteMap root and rebuilds the navigation; null only stores
		/// the value and leaves the existing groups in place.
		/// </summary>
		public XDocument Document
		{
			get { return mDocument; }
			set
			{
				mDocument = value;
				if (mDocument != null)
				{
					mSiteMap = new SiteMap(mDocument.Element("SiteMap"));

					// BeginUpdate and EndUpdate bracket the whole rebuild so the nav bar isn't
					// redrawn once per group.
					NavBarControlSitemap.BeginUpdate();

					NavBarControlSitemap.Groups.Clear();
					// This subscription is added on every non-null set.
					NavBarControlSitemap.GroupExpanded += NavBarControlSitemap_GroupExpanded;

					foreach (Area AreaTemp in mSiteMap.Areas)
					{
						DevExpress.XtraNavBar.NavBarGroup NavBarGroupTemp = new DevExpress.XtraNavBar.NavBarGroup();

						NavBarControlSitemap.Groups.Add(NavBarGroupTemp);

						PopulateNavBarGroup(NavBarGroupTemp, AreaTemp);
					}

					// Images are loaded before the combo boxes are refreshed, since
					// RefreshImageComboboxes reads ImageInfos.
					LoadImagesFromSitemap();

					RefreshImageComboboxes();

					RefreshNavigationImages();

					NavBarControlSitemap.EndUpdate();

					// The first Area's group goes to GroupFocused, which makes that Area the
					// current object; with no Areas this step is skipped.
					if (NavBarControlSitemap.Groups.Count > 0)
					{
						GroupFocused(NavBarControlSitemap.Groups[0]);
					}
				}
			}
		}

		/// <summary>
		/// Returns the same group it was given, now a control container holding a new tree list
		/// bound to the Area. The tree has one read-only "Id" column whose drawn text is replaced
		/// in TreelistTemp_CustomDrawNodeCell. Drag, key, draw and focus handlers are wired here
		/// for each tree.
		/// </summary>
		DevExpress.XtraNavBar.NavBarGroup PopulateNavBarGroup(DevExpress.XtraNavBar.NavBarGroup NavBarGroupTemp, Area AreaTemp)
		{
			NavBarGroupTemp.Caption = GetCaptionFromSitemapControl(AreaTemp);
			NavBarGroupTemp.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			NavBarGroupTemp.Tag = AreaTemp;

			CustomControls.MyTreeList TreelistTemp = new CustomControls.MyTreeList();
			TreelistTemp.LookAndFeel.UseDefaultLookAndFeel = true;
			TreelistTemp.LookAndFeel.SetSkinStyle(LookAndFeel.SkinName);
			TreelistTemp.LookAndFeel.SkinName = LookAndFeel.SkinName;
			TreelistTemp.OptionsBehavior.DragNodes = true;
			TreelistTemp.OptionsView.ShowIndicator = false;
			TreelistTemp.OptionsView.ShowHorzLines = false;
			TreelistTemp.OptionsView.ShowVertLines = false;
			TreelistTemp.OptionsView.ShowColumns = false;

			// With the VS2010 skin, rows and empty space get a fixed background colour.
			if (LookAndFeel.SkinName == "VS2010")
			{
				TreelistTemp.Appearance.Row.BackColor = Color.FromArgb(227, 231, 236);
				TreelistTemp.Appearance.Empty.BackColor = Color.FromArgb(227, 231, 236);
			}
			TreelistTemp.DragOver += TreelistTemp_DragOver;
			TreelistTemp.DragDrop += TreelistTemp_DragDrop;
			TreelistTemp.KeyDown += TreelistTemp_KeyDown;
			TreelistTemp.CustomDrawNodeCell += TreelistTemp_CustomDrawNodeCell;
			TreelistTemp.FocusedNodeChanged += TreelistTemp_FocusedNodeChanged;
			// State images come from the shared ImageCollectionIcons, which is why
			// UpdateTreelistNodeImage stores indices into that collection.
			TreelistTemp.StateImageList = ImageCollectionIcons;

			TreelistTemp.Dock = DockStyle.Fill;
			
			// The tree list is the container's only control; GroupFocused reads it back as
			// Controls[0].
			NavBarGroupTemp.ControlContainer = new DevExpress.XtraNavBar.NavBarGroupControlContainer
			{
				Controls = { TreelistTemp }
			};
			DevExpress.XtraTreeList.Columns.TreeListColumn Column = TreelistTemp.Columns.Add();
			Column.VisibleIndex = 0;
			Column.Caption = "Id";
			Column.FieldName = "Id";
			Column.OptionsColumn.ReadOnly = true;
			Column.OptionsColumn.AllowFocus = false;

			// Binding happens after the "Id" column exists, so that field is what the column
			// shows.
			TreelistTemp.DataSource = AreaTemp;

			TreelistTemp.ExpandAll();

			return NavBarGroupTemp;
		}

		/// <summary>
		/// Only the "Id" column is redrawn: its text becomes the computed caption, and Group rows
		/// get a bold font.
		/// </summary>
		void TreelistTemp_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			if (e.Column.FieldName == "Id")
			{
				DevExpress.XtraTreeList.TreeList treeList = sender as DevExpress.XtraTreeList.TreeList;
				BaseSiteMapControl ElementTemp = treeList.GetDataRecordByNode(e.Node) as BaseSiteMapControl;
				if (ElementTemp != null)
				{
					e.CellText = GetCaptionFromSitemapControl(ElementTemp);

					if (ElementTemp is Group)
					{
						e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
					}
				}
			}
		}

		void NavBarControlSitemap_GroupExpanded(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
		{
			GroupFocused(e.Group);
		}

		/// <summary>
		/// Resolves a caption by priority. First comes the first title. For a SubArea with an
		/// Entity, the entity's collection label comes next, then its display label. For an element
		/// with a ResourceId and no entity, the mNavigationTitles lookup follows. DisplayName is
		/// the last fallback, and null input gives an empty string.
		/// </summary>
		string GetCaptionFromSitemapControl(BaseSiteMapControl Element)
		{
			if (Element == null)
			{
				return string.Empty;
			}

			if (Element.Titles.Count > 0)
			{
				return Element.Titles[0].Title;
			}

			SubArea SubAreaTemp = Element as SubArea;
			if (SubAreaTemp != null && !string.IsNullOrEmpty(SubAreaTemp.Entity))
			{
				EntityMetadata Entityinfo = mEntityInfos.Where(ElementTemp => ElementTemp.LogicalName.ToLower() == SubAreaTemp.Entity.ToLower()).FirstOrDefault();

				if (Entityinfo != null && Entityinfo.DisplayCollectionName != null && Entityinfo.DisplayCollectionName.UserLocalizedLabel != null)
				{
					return Entityinfo.DisplayCollectionName.UserLocalizedLabel.Label;
				}

				if (Entityinfo != null && Entityinfo.DisplayName != null && Entityinfo.DisplayName.UserLocalizedLabel != null)
				{
					return Entityinfo.DisplayName.UserLocalizedLabel.Label;
				}
			}

			// A SubArea with an Entity skips this lookup even when its metadata gave no label, so
			// it falls back to DisplayName.
			if (!string.IsNullOrEmpty(Element.ResourceId) &&
				(SubAreaTemp == null || string.IsNullOrEmpty(SubAreaTemp.Entity)))
			{
				// Finds the first "Name" element whose text equals the ResourceId, then reads the
				// last child of that element's parent. For a parent holding a Name and then a
				// title element, the title element's text is returned if it is non-empty.
				XElement ResourceId = mNavigationTitles.Descendants("Name").Where(ElementTemp => ElementTemp.Value == Element.ResourceId).FirstOrDefault();

				if (ResourceId != null)
				{
					XElement FirstXMLNodeTemp = ResourceId.Parent.LastNode as XElement;

					if (!string.IsNullOrEmpty(FirstXMLNodeTemp.Value))
					{
						return FirstXMLNodeTemp.Value;
					}
				}
			}
	
			return Element.DisplayName;
		}

		#endregion

		#region XML Related Code

		/// <summary>
		/// Makes the group's tree list current and its Area (from Tag) the current object; a null
		/// group clears the focused group and the current object.
		/// </summary>
		void GroupFocused(DevExpress.XtraNavBar.NavBarGroup Group)
		{
			if (Group != null)
			{
				mFocusedGroup = Group;

				mCurrentTreeList = (DevExpress.XtraTreeList.TreeList)Group.ControlContainer.Controls[0];
				mCurrentTreeList.FocusedNode = null;
				SetCurrentObject((BaseSiteMapControl)Group.Tag);

			}
			else
			{
				mFocusedGroup = null;
				SetCurrentObject(null);
				mCurrentObject = null;
			}
		}
		#endregion XML Related Code

		#region Treelist Code

		/// <summary>
		/// Allows a drop only when the dragged and hovered records have the same concrete type,
		/// e.g. a SubArea onto a SubArea but not onto a Group. Empty space and non-sitemap records
		/// show no effect.
		/// </summary>
		void TreelistTemp_DragOver(object sender, DragEventArgs e)
		{
			DevExpress.XtraTreeList.TreeList treeList = sender as DevExpress.XtraTreeList.TreeList;
			TreeListNode NodeBeingDragged = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
			Point PointOverTreeList = treeList.PointToClient(new Point(e.X, e.Y));
			TreeListNode NodeHoveringOver = treeList.CalcHitInfo(PointOverTreeList).Node;
			BaseSiteMapControl BaseNodeBeingDragged = treeList.GetDataRecordByNode(NodeBeingDragged) as BaseSiteMapControl;
			BaseSiteMapControl BaseNodeHoveringOver = treeList.GetDataRecordByNode(NodeHoveringOver) as BaseSiteMapControl;
			if (BaseNodeBeingDragged == null || BaseNodeHoveringOver == null ||
				BaseNodeBeingDragged.GetType() != BaseNodeHoveringOver.GetType())
			{
				e.Effect = DragDropEffects.None;
			}
			else
			{
				e.Effect = DragDropEffects.All;
			}
		}

		/// <summary>
		/// GetDragDropEffect performs the move itself and always returns None.
		/// </summary>
		void TreelistTemp_DragDrop(object sender, DragEventArgs e)
		{
			e.Effect = GetDragDropEffect(sender as DevExpress.XtraTreeList.TreeList, e);
		}

		/// <summary>
		/// Moves the dragged item to the target's position. If the parents differ, the data object
		/// is reparented and the data source refreshed, and the rebuilt node is placed at the
		/// target's index. If the parent is the same, only the node index changes.
		/// ReOrderGroupsOrSubAreas runs after the node move in both cases.
		/// </summary>
		DragDropEffects GetDragDropEffect(DevExpress.XtraTreeList.TreeList Treelist, DragEventArgs e)
		{
			TreeListNode NodeBeingDragged = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
			Point PointOverTreeList = Treelist.PointToClient(new Point(e.X, e.Y));
			TreeListNode TargetNode = Treelist.CalcHitInfo(PointOverTreeList).Node;
			BaseSiteMapControl CurrentItem = Treelist.GetDataRecordByNode(NodeBeingDragged) as BaseSiteMapControl;
			BaseSiteMapControl TargetItem = Treelist.GetDataRecordByNode(TargetNode) as BaseSiteMapControl;
			// Captured before RefreshDataSource, because the refresh rebuilds the nodes.
			int TargetItemIndex = Treelist.GetNodeIndex(TargetNode);
			if (CurrentItem.ParentElement != TargetItem.ParentElement)
			{
				CurrentItem.ParentElement = TargetItem.ParentElement;
				Treelist.RefreshDataSource();

				RefreshNavigationImages();

				List<TreeListNode> NodeList = Treelist.AllNodes();

				// The old node reference is not reused after the refresh; the dragged node is
				// found again by matching its underlying XML Element.
				NodeBeingDragged = NodeList.Where(NodeTemp => ((BaseSiteMapControl)Treelist.GetDataRecordByNode(NodeTemp)).Element == CurrentItem.Element).FirstOrDefault();

				Treelist.SetNodeIndex(NodeBeingDragged, TargetItemIndex);

				ReOrderGroupsOrSubAreas(NodeBeingDragged);

				// Focusing the moved node goes through TreelistTemp_FocusedNodeChanged to update
				// the current object; the same-parent branch calls SetCurrentObject directly
				// instead.
				Treelist.FocusedNode = NodeBeingDragged;
				return DragDropEffects.None;
			}
			else
			{
				Treelist.SetNodeIndex(NodeBeingDragged, TargetItemIndex);

				ReOrderGroupsOrSubAreas(NodeBeingDragged);

				SetCurrentObject((BaseSiteMapControl)Treelist.GetDataRecordByNode(NodeBeingDragged));
				return DragDropEffects.None;
			}
		}

		/// <summary>
		/// Records the focused tree list and node, which EnableDisableButtons and
		/// UpdateNavigationLabel read later.
		/// </summary>
		void TreelistTemp_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
		{
			DevExpress.XtraTreeList.TreeList TreelistTemp = sender as DevExpress.XtraTreeList.TreeList;

			mCurrentTreeList = TreelistTemp;
			mFocusedNode = e.Node;
			SetCurrentObject((BaseSiteMapControl)(TreelistTemp.GetDataRecordByNode(mFocusedNode)));
		}

		#endregion Treelist Code
		
		#region Binding

		/// <summary>
		/// Before switching, pending binding edits on the old object are ended, so typed values are
		/// pushed into it before the editors are rebound.
		/// </summary>
		void SetCurrentObject(BaseSiteMapControl XMLObject)
		{
			if (mCurrentObject != null)
			{
				PropertyManager currencyManager = (PropertyManager)this.BindingContext[mCurrentObject];
				currencyManager.EndCurrentEdit();
			}

			// do the objects reference the same class
			bool bothObjectsAreOfSameType = false;

			// did the selection change between a dashboard navigation item and another item
			bool currentlySelectedNavigationIsDashboard;

			// True when the selection goes from nothing to something or back, or crosses between
			// an item whose DisplayName is "nav_dashboards" and one whose DisplayName isn't.
			// Because && binds tighter than ||, the clauses that read XMLObject.DisplayName are
			// reached only when both objects are non-null.
			currentlySelectedNavigationIsDashboard =
				XMLObject != null && mCurrentObject == null ||
				XMLObject == null && mCurrentObject != null ||
				mCurrentObject != null && mCurrentObject.DisplayName == "nav_dashboards" && XMLObject.DisplayName != "nav_dashboards" ||
				mCurrentObject != null && mCurrentObject.DisplayName != "nav_dashboards" && XMLObject.DisplayName == "nav_dashboards";

			// the two objects are of the same type if both are not null and the types are equal
			if ( XMLObject != null && mCurrentObject != null && XMLObject.GetType() == mCurrentObject.GetType() )
			{
				bothObjectsAreOfSameType = true;
			}

			// Runs while mCurrentObject still refers to the old object; every call after the
			// assignment reads the new one.
			EndDataUpdate();

			mCurrentObject = XMLObject;

			EnableDisableButtons();

			// only show or hide the editors when
			// 1. the new and old object are not of the same class
			// 2. we have changed between a dashboard navigation item or vice versa
			if (!bothObjectsAreOfSameType || currentlySelectedNavigationIsDashboard)
			{
				// The editor layout is recomputed only on a type change or a dashboard change;
				// e.g. moving between two non-dashboard SubAreas keeps the current layout.
				ShowHideEditorsBasedOnCurrentObject();
			}
			BindCurrentObjectToEditors();

			UpdateObjectLabel();

			UpdateSuperTips();

			RefreshTitlesAndDescriptions();

			RefreshPrivileges();
		}

		void UpdateObjectLabel()
		{
			if (mCurrentObject is Area)
			{
				LayoutControlGroupMain.Text = "Area: " + GetCaptionFromSitemapControl(mCurrentObject);
			}
			else if (mCurrentObject is Group)
			{
				LayoutControlGroupMain.Text = "Group: " + GetCaptionFromSitemapControl(mCurrentObject);
			}
			else if (mCurrentObject is SubArea)
			{
				LayoutControlGroupMain.Text = "Sub Area: " + GetCaptionFromSitemapControl(mCurrentObject);
			}
		}

		/// <summary>
		/// For an Area the group caption is recomputed. For any other object the focused node is
		/// redrawn, which recomputes its caption in TreelistTemp_CustomDrawNodeCell; this path
		/// needs mFocusedNode to be set.
		/// </summary>
		void UpdateNavigationLabel()
		{
			if (mCurrentObject is Area)
			{
				mFocusedGroup.Caption = GetCaptionFromSitemapControl(mCurrentObject);
			}
			else
			{
				mFocusedNode.TreeList.RefreshNode(mFocusedNode);
			}
		}

		/// <summary>
		/// Move Up is disabled at index 0, and Move Down at the last index among the siblings.
		/// Areas count nav bar groups, Groups count top-level nodes, and SubAreas count their
		/// parent's children. E.g. with three groups and the current one at index 2, Count - 1 is
		/// 2, so Move Down is disabled.
		/// </summary>
		void EnableDisableButtons()
		{
			int ItemIndex = GetItemIndex(mCurrentObject);
			int Count = 0;

			if (mCurrentObject is Area)
			{
				Count = NavBarControlSitemap.Groups.Count;
			}
			else if (mCurrentObject is Group)
			{
				Count = mCurrentTreeList.Nodes.Count;
			}
			else if (mCurrentObject is SubArea)
			{
				// The siblings are counted through FocusedNode.ParentNode, so the SubArea must be
				// the focused node of the current tree.
				Count = mCurrentTreeList.FocusedNode.ParentNode.Nodes.Count;
			}

			if (ItemIndex == 0)
			{
				BarButtonItemMoveUp.Enabled = false;
			}
			else
			{
				BarButtonItemMoveUp.Enabled = true;
			}

			if (ItemIndex == Count - 1)
			{
				BarButtonItemMoveDown.Enabled = false;
			}
			else
			{
				BarButtonItemMoveDown.Enabled = true;
			}
		}

		void UpdateSuperTips()
		{
			// Each call starts from fresh, empty tips, so a null current object leaves all four
			// buttons without tip text.
			BarButtonItemAddItem.SuperTip = new DevExpress.Utils.SuperToolTip();
			BarButtonItemRemove.SuperTip = new DevExpress.Utils.SuperToolTip();
			BarButtonItemMoveUp.SuperTip = new DevExpress.Utils.SuperToolTip();
			BarButtonItemMoveDown.SuperTip = new DevExpress.Utils.SuperToolTip();

			if (mCurrentObject != null)
			{
				if (mCurrentObject is Area)
				{
					BarButtonItemAddItem.SuperTip.Items.Add("Click here to add a new Area");
					BarButtonItemRemove.SuperTip.Items.Add("Click here to remove the currently selected Area");
					BarButtonItemMoveUp.SuperTip.Items.Add("Click here to move the selected Area up on the sitemap");
					BarButtonItemMoveDown.SuperTip.Items.Add("Click here to move the selected Area down on the sitemap");
				}
				else if (mCurrentObject is Group)
				{
					BarButtonItemAddItem.SuperTip.Items.Add("Click here to add a new Group");
					BarButtonItemRemove.SuperTip.Items.Add("Click here to remove the currently selected Group");
					BarButtonItemMoveUp.SuperTip.Items.Add("Click here to move the selected Group up on the sitemap");
					BarButtonItemMoveDown.SuperTip.Items.Add("Click here to move the selected Group down on the sitemap");
				}
				else if (mCurrentObject is SubArea)
				{
					BarButtonItemAddItem.SuperTip.Items.Add("Click here to add a new Sub Area");
					BarButtonItemRemove.SuperTip.Items.Add("Click here to remove the currently selected Sub Area");
					BarButtonItemMoveUp.SuperTip.Items.Add("Click here to move the selected Sub Area up on the sitemap");
					BarButtonItemMoveDown.SuperTip.Items.Add("Click here to move the selected Sub Area down on the sitemap");
				}
			}
		}

		/// <summary>
		/// Closes any open cell editor in the titles, descriptions and privileges grids.
		/// </summary>
		public void CloseActiveEditors()
		{
			GridViewDescriptions.CloseEditor();
			gridViewPrivileges.CloseEditor();
			GridViewTitles.CloseEditor();
		}

		void RefreshTitlesAndDescriptions()
		{
			// Posting first saves an open cell edit into the previous lists before the grids are
			// pointed at the new object's Titles and Descriptions.
			GridViewDescriptions.PostEditor();
			GridViewTitles.PostEditor();

			if (mCurrentObject != null)
			{
				GridControlTitles.DataSource = mCurrentObject.Titles;
				GridControlDescriptions.DataSource = mCurrentObject.Descriptions;
				GridViewTitles.RefreshData();
				GridViewDescriptions.RefreshData();
			}
			else
			{
				GridControlTitles.DataSource = null;
				GridControlDescriptions.DataSource = null;
				GridViewTitles.RefreshData();
				GridViewDescriptions.RefreshData();
			}
		}

		/// <summary>
		/// Only a SubArea has privileges; any other object, or none, clears the privileges grid.
		/// </summary>
		void RefreshPrivileges()
		{
			gridViewPrivileges.PostEditor();

			if (mCurrentObject != null && mCurrentObject is SubArea)
			{
				gridControlPrivileges.DataSource = ((SubArea)mCurrentObject).Privileges;
				gridViewPrivileges.RefreshData();
			}
			else
			{
				gridControlPrivileges.DataSource = null;
				gridViewPrivileges.RefreshData();
			}
		}
		#endregion Binding
	}
}
