using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTools.PanelOpenings.Api;
using RevitTools.PanelOpenings.Dbo;
using RevitTools.PanelOpenings.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using static RevitTools.PanelOpenings.Api.RevitApi;
using Binding = System.Windows.Data.Binding;
using ComboBox = System.Windows.Controls.ComboBox;
using Grid = System.Windows.Controls.Grid;
using TextBox = System.Windows.Controls.TextBox;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;

namespace RevitTools.PanelOpenings.Openings
{
    public partial class ProstupyGrid_UC : UserControl
    {
        /// <summary>
        /// UIDocument drives the selection and the active view; document is used for element
        /// lookups and view creation.
        /// </summary>
        public UIDocument UIDocument;
        public Autodesk.Revit.DB.Document document;

        private ProstupStatus statusDisplay;
        /// <summary>
        /// The grid's source. It is cleared and refilled in place, so the same instance stays
        /// bound.
        /// </summary>
        public ObservableCollection<ProstupDetail> displayItems = new ObservableCollection<ProstupDetail>();
        private ProstupDetail visibleComments;
        /// <summary>
        /// One 3D view per element id, so zooming to the same element again reuses its view.
        /// </summary>
        private List<ElementViews> elementViews = new List<ElementViews>();
        public Prostupy_Form parentForm;

        /// <summary>
        /// Stays false until Loaded, so cell edits raised while the grid is first built are
        /// ignored.
        /// </summary>
        private bool isEventEnabled;
        
        public ProstupyGrid_UC()
        {
            InitializeComponent();
        }

        public void showData()
        {
            displayItems.Clear();
            foreach (ProstupDetail p in App.Prostupy.Items)
            {
                
                displayItems.Add(p);
            }
      
            dgItems.ItemsSource = displayItems;
            this.InvalidateVisual();
        }

        /// <summary>
        /// VSE shows every item, VYTVORIT shows items in VYTVORIT or POZADOVANO, and any other
        /// status shows only its exact matches.
        /// </summary>
        public void showData(ProstupStatus statusDisplay)
        {
            displayItems.Clear();
            foreach (ProstupDetail p in App.Prostupy.Items)
            {
                if ((statusDisplay == ProstupStatus.VSE) ||
                   (statusDisplay == ProstupStatus.VYTVORIT && (p.status == ProstupStatus.VYTVORIT || p.status == ProstupStatus.POZADOVANO)) ||
                   (statusDisplay == p.status))
                {
                    displayItems.Add(p);
                }
               
                dgItems.ItemsSource = displayItems;
                this.InvalidateVisual();
            }
        }

        /// <summary>
        /// Shared by the Viz button (Tag "zoom") and the Foto button; any other tag shows a
        /// thumbnail. CommandParameter is the element id as a string and must parse as an int, and
        /// the element needs a point location.
        /// </summary>
        private void bntZoom_Click(object sender, RoutedEventArgs e)
        {
            if(((Button)sender).Tag.ToString() == "zoom")
            {
                if (UIDocument.ActiveView != null)
                {
                    var el = document.GetElement(new Autodesk.Revit.DB.ElementId(int.Parse((string)((Button)sender).CommandParameter)));
                    var loc = el.Location;
                    var locPoint = loc as LocationPoint;
                    var pnt = locPoint.Point;
                    XYZ cameraPosition = new XYZ(
                        pnt.X,
                        pnt.Y,
                        pnt.Z);
                    XYZ cameraTarget = cameraPosition
                      + new XYZ(
                          System.Math.Sin(System.Math.PI * 2 / 3),
                          0,
                          10);
                    // The camera looks from the target down to the point; the up direction is
                    // square to that.
                    XYZ forward = (cameraPosition - cameraTarget).Normalize();
                    XYZ up = XYZ.BasisY.CrossProduct(forward);
                    // The section box corners lie three internal units (feet) either side of the
                    // point: a point at (10, 20, 5) gives a box from (7, 17, 2) to (13, 23, 8).
                    IList<XYZ> corners = new List<XYZ>();
                    corners.Add(new XYZ(cameraPosition.X - 3, cameraPosition.Y - 3, cameraPosition.Z - 3));
                    corners.Add(new XYZ(cameraPosition.X + 3, cameraPosition.Y + 3, cameraPosition.Z + 3));
                    UIDocument.Selection.SetElementIds(new List<Autodesk.Revit.DB.ElementId>{ new Autodesk.Revit.DB.ElementId (int.Parse((string)((Button)sender).CommandParameter))});
                    View3D view = null;
                    // The first zoom to this element creates an isometric view and caches it;
                    // later zooms take the else branch and reuse it.
                    if (elementViews.Count(x => x.ElementId.ToString() == (string)((Button)sender).CommandParameter) == 0)
                    {
                        var f = new FilteredElementCollector(document).OfClass(typeof(ViewFamilyType)).Cast<ViewFamilyType>().ToList();
                        foreach (var fam in f)
                        {
                            // Only the view family type "3D View" named "{3D}" is used; if none
                            // exists, no view is created or cached.
                            if (fam.FamilyName == "3D View")
                            {
                                if (fam.Name == "{3D}")
                                {
                                    // Creating a view changes the document, so it runs in its own
                                    // transaction.
                                    using (Transaction transaction = new Transaction(document, "Create 3DView" + int.Parse((string)((Button)sender).CommandParameter)))
                                    {
                                        transaction.Start();
                                        view = View3D.CreateIsometric(document, fam.Id);
                                        transaction.Commit();
                                    }
                                    //4. show the view
                                    UIDocument.ActiveView = view;
                                    // The view is cached before its orientation is set; break
                                    // stops at the first matching type.
                                    elementViews.Add(new ElementViews { ElementId = int.Parse((string)((Button)sender).CommandParameter), View = view });
                                    break;
                                }
                            }

                        }
                        // Orientation and section box go to whichever view is active, provided it
                        // is 3D. Both change the document, so they run in a transaction.
                        if (document.ActiveView is View3D v3d)
                        {
                            Transaction zoom = new Transaction(document, "Zoom to element");
                            zoom.Start();
                            v3d.SetOrientation(new ViewOrientation3D(cameraTarget, up, forward));
                            // Min and max are taken per axis over both corners, so the box stays
                            // valid whatever order the corners are listed in.
                            v3d.SetSectionBox(new BoundingBoxXYZ()
                            {
                                Min = corners.Aggregate((p, q) => new XYZ(System.Math.Min(p.X, q.X), System.Math.Min(p.Y, q.Y), System.Math.Min(p.Z, q.Z))),
                                Max = corners.Aggregate((p, q) => new XYZ(System.Math.Max(p.X, q.X), System.Math.Max(p.Y, q.Y), System.Math.Max(p.Z, q.Z)))
                            });
                            zoom.Commit();

                            UIDocument.ActiveView = view;
                            view = v3d;

                        }
                    }
                    else
                    {
                        // For a cached view the same camera and box are applied again before it is
                        // shown.
                        view = elementViews.First(x => x.ElementId.ToString() == (string)((Button)sender).CommandParameter).View;
                        Transaction zoom = new Transaction(document, "Zoom to element");
                        zoom.Start();
                        (view as View3D).SetOrientation(new ViewOrientation3D(cameraTarget, up, forward));
                        (view as View3D).SetSectionBox(new BoundingBoxXYZ()
                        {
                            Min = corners.Aggregate((p, q) => new XYZ(System.Math.Min(p.X, q.X), System.Math.Min(p.Y, q.Y), System.Math.Min(p.Z, q.Z))),
                            Max = corners.Aggregate((p, q) => new XYZ(System.Math.Max(p.X, q.X), System.Math.Max(p.Y, q.Y), System.Math.Max(p.Z, q.Z)))
                        });
                        zoom.Commit();
                        UIDocument.ActiveView = view;

                    }
                }
            }
            else
            {
                // Preview: shows the thumbnail of the element's owner view in a non-modal window.
                var el = document.GetElement(new Autodesk.Revit.DB.ElementId(int.Parse((string)((Button)sender).CommandParameter)));
                var loc = el.Location;
                var locPoint = loc as LocationPoint;
                var pnt = locPoint.Point;
                wndImage wnd = new wndImage();
                wnd.image.Source = (System.Windows.Media.ImageSource)Revit_api.GetThumbnail(document,el.OwnerViewId);
                wnd.Show();
            }
        }

        /// <summary>
        /// Works on the document of the first open view named "Půdorys - koordinační podhled", not
        /// on the document field. Checker runs first, inside the same transaction as the mirror.
        /// </summary>
        private void btnInsert_Click(object sender, RoutedEventArgs e)
        {
            int objId = int.Parse((string)((Button)sender).CommandParameter);
            Autodesk.Revit.DB.Document document = MainWindow.GetFirstOpenView(new string[] { "Půdorys - koordinační podhled" }).Document;
            if (document != null)
            {
                document.ExecuteInTransaction(delegate
                {
                    Checker checker = new Checker();
                    checker.Check(docRevit: document);
                    ElementId eId16E94DF = new ElementId(objId);
                    // The plane through the origin spanned by X and Y has normal Z, so a point at
                    // Z = 3 maps to Z = -3 while X and Y stay.
                    ElementTransformUtils.MirrorElement(document, eId16E94DF, Autodesk.Revit.DB.Plane.CreateByOriginAndBasis(XYZ.Zero, XYZ.BasisX, XYZ.BasisY));


                }, "Mirror elements");
            }
        }

        //odesílání žádostí
        private void btnRequest_Click(object sender, RoutedEventArgs e)
        {
            // CommandParameter is the whole row item, matched to App.Prostupy by Id.
            // SingleOrDefault throws if two items share that Id; nothing happens if App.Prostupy
            // is null or no item matches.
            Car c = (Car)((Button)sender).CommandParameter;
            ProstupDetail item = null;
            if(App.Prostupy!=null)
            {
                item = App.Prostupy.Items.SingleOrDefault(i=>i.Id == c.Id);
                if(item != null)
                {
                    if (MessageBox.Show("Opravdu chcete odeslat žádost o zřízení prostupu " + c.Name, "Žádost", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        Prostupy_Class prostupy = new Prostupy_Class();
                        prostupy.Create_Prostup(item, item.seznamObjektu);
                        // Any message other than an empty string, null included, is shown as an
                        // error and leaves the status unchanged.
                        if (prostupy.message != "")
                        {
                            MessageBox.Show("Chybová zpráva k prostupu " + c.Name + ":" + prostupy.message, "Chyba");
                        }
                        else
                        {
                            item.status  = ProstupStatus.VYTVORIT;
                            
                            // Reloads without a filter, so any status filter in force is dropped.
                            showData();
                            MessageBox.Show("Žádost o zřízení prostupu " + c.Name + "byla zaeidentována.", "Info");
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// With a parent form, the item is the one whose prostupZachodSW matches the selected entry
        /// of cmb_jmenoSW on the current tab; First throws if nothing is selected or matched.
        /// Without a parent form, the item from the last row selection is used.
        /// </summary>
        private void btnShowComment_Click(object sender, RoutedEventArgs e)
        {
            System.Reflection.PropertyInfo type;

            if (parentForm != null)
            {
                FrameworkElement feResources = ((System.Windows.Controls.ContentControl)parentForm.tabControl.SelectedItem).Content as FrameworkElement;
                ComboBox cmbJmenoSW = (ComboBox)feResources.FindName("cmb_jmenoSW");
                List<ComboBoxItem> items = cmbJmenoSW.Items.Cast<ComboBoxItem>().ToList();
                ComboBoxItem cmbBoxItem = items.First(x => x.IsSelected);
                visibleComments = displayItems.First(s => s.prostupZachodSW == cmbBoxItem.Content.ToString());
                type = typeof(Car).GetProperty(visibleComments.visibility);
                dgItems.Columns[dgItems.Columns.IndexOf(dgItems.Columns.SingleOrDefault(x => x.Header?.ToString() == visibleComments.Header))].Visibility = Visibility.Visible;
            }
            
            lvComments.ItemsSource = visibleComments.comments.comments;
            // Walks up from the button to its ListBoxItem. The casts follow the nesting Button,
            // StackPanel, ListView, Grid, ListBoxItem and fail if the template changes.
            int itemRowIndex = dgItems.ItemContainerGenerator.IndexFromContainer(((ListBoxItem)((Grid)(((ListView)(((StackPanel)(((Button)sender).Parent)).Parent)).Parent)).Parent));
            // The panel moves down 20 px per row: row 2 gives a top margin of 60 and a bottom
            // margin of -60, so its height is kept.
            pnlComment.Margin = new Thickness(0, 20 * (itemRowIndex + 1), 0, -20 * (itemRowIndex + 1));
            pnlComment.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Used by the grid's remove button and by the one in the comment list. Only the "remove"
        /// tag resubmits the item through Create_Prostup and, on success, marks it VYTVORIT. The
        /// comment panel closes in every case.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (((System.Windows.Controls.Button)sender).Tag as string == "remove")
            {
                ListBoxItem l = (ListBoxItem)(((ListView)(((Button)sender).Parent)).Parent);
                var o= l.Parent;
                ProstupDetail item;
                if (parentForm != null)
                {
                    FrameworkElement feResources = ((System.Windows.Controls.ContentControl)parentForm.tabControl.SelectedItem).Content as FrameworkElement;
                    ComboBox cmbJmenoSW = (ComboBox)feResources.FindName("cmb_jmenoSW");
                    List<ComboBoxItem> items = cmbJmenoSW.Items.Cast<ComboBoxItem>().ToList();
                    ComboBoxItem cmbBoxItem = items.First(x => x.IsSelected);
                    item = displayItems.First(s => s.prostupZachodSW == cmbBoxItem.Content.ToString());

                }
                else
                {
                    // Without a parent form, the first item flagged visible is taken; row
                    // selection sets that flag. First throws when no item has it.
                    var items = App.Prostupy.Items.Where(i => i.visible == true).ToList();
                    item = items.First(s => s.visible == true);
                }
                Prostupy_Class prostupy = new Prostupy_Class();
                prostupy.Create_Prostup(item, item.seznamObjektu);
                if (prostupy.message != "")
                {
                    MessageBox.Show("Chybová zpráva k prostupu " + item.Name + ":" + prostupy.message, "Chyba");
                }
                else
                {
                    item.status = ProstupStatus.VYTVORIT;

                    showData();
                }

            }

            lvComments.ItemsSource = null;
            pnlComment.Visibility = Visibility.Collapsed;
        }

        private void btnCloseComment_Click(object sender, RoutedEventArgs e)
        {
            lvComments.ItemsSource = null;
            pnlComment.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The text comes from the panel's own box, unless the current tab has a txtNewComment
        /// containing text, which then wins. Empty text adds nothing.
        /// </summary>
        private void btnAddComment_Click(object sender, RoutedEventArgs e)
        {
            TextBox txtNewComment1 = txtNewComment;
            if (parentForm != null)
            {
                FrameworkElement feResources = ((System.Windows.Controls.ContentControl)parentForm.tabControl.SelectedItem).Content as FrameworkElement;
                TextBox txtNewComment2 = (TextBox)feResources.FindName("txtNewComment");                
                if(txtNewComment2 != null)
                {
                    if(txtNewComment2.Text.Length>0)
                    {
                        txtNewComment1 = txtNewComment2;
                    }
                }
            }

            if (txtNewComment1.Text != "")
            {
                var item = visibleComments;
                var status = item.statusDisplay;

                var element = RevitApi.getElementByID(
                UIDocument,
                  int.Parse(item.elementId));
                // The element must carry this parameter, holding an integer or nothing.
                string comNum = element.LookupParameter("LandaRo_PR_Cislo_pozadavku").AsString();
                // No number yet: the parameter is seeded with "1" while this comment gets 0.
                if (comNum is null)
                {
                    Api.Revit_api.SetParameter(document, element, "LandaRo_PR_Cislo_pozadavku", "1");
                    comNum = "";
                }
                int number = 0;
                // VYTVORIT reuses the stored number; other statuses advance it and write it back.
                // With "4" stored, VYTVORIT gives 4, while POZADOVANO gives 5 and stores "5".
                if (comNum != "")
                {
                    if (item.statusDisplay == ProstupStatus.VYTVORIT)
                    {
                        number = int.Parse(comNum);
                    }
                    else
                    {
                        number = int.Parse(comNum) + 1;

                        Api.Revit_api.SetParameter(document, element, "LandaRo_PR_Cislo_pozadavku", number.ToString());
                    }
                }
                Comment comment = new Comment();
                {
                    comment.Number = number.ToString();
                }
                // firstMessage is prefixed with the number and a tilde, e.g. "5~text".
                item.comments.comments.Add(new Comment
                {
                    username = "ProjectUser",
                    header = "Komentář",
                    number = number.ToString(),
                    firstMessage = comment.Number + "~" + txtNewComment1.Text,
                    timestamp = System.DateTime.Now.ToString(),
                    status = status.ToString()
                });
                if(lvComments.ItemsSource != null)
                {
                    lvComments.ItemsSource = item.comments.comments;
                }                
                
                // App.Prostupy gets a clone of the edited item, matched on elementId; displayItems
                // keeps the original instance.
                int index = App.Prostupy.Items.ToList().FindIndex(a => a.elementId == item.elementId);
                if (index >= 0)
                {
                    App.Prostupy.Items[index] = (ProstupDetail)item.Clone();
                }

                txtNewComment1.Text = "";
                refreshPruramek(lvComments);
            }
        }

        /// <summary>
        /// Read-only mode: rows can't be edited and the comment controls are hidden. enableForm
        /// reverses each step.
        /// </summary>
        public void disableForm()
        {
            dgItems.IsReadOnly = true;
            dgItems.AreRowDetailsFrozen = true;
            btnCloseComment.Visibility = Visibility.Collapsed;
            txtNewComment.Visibility = Visibility.Collapsed;
            btnAddComment.Visibility = Visibility.Collapsed;
        }

        public void enableForm()
        {
            dgItems.IsReadOnly = false;
            dgItems.AreRowDetailsFrozen = false;
            btnCloseComment.Visibility = Visibility.Visible;
            txtNewComment.Visibility = Visibility.Visible;
            btnAddComment.Visibility = Visibility.Visible;
        }

        //změna stavu řádku v dgItems 
        private void dgItems_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (isEventEnabled == false) return;
            ProstupDetail temp=null;
            if (e.EditingElement.Uid == "dgTextBoxFromGrid")
            {
                temp = (ProstupDetail)e.Row.Item;
                temp.objekty = ((TextBox)e.EditingElement).Text;
            }
            if (e.EditingElement.Uid == "dgTextBoxToGrid")
            {
                temp = (ProstupDetail)e.Row.Item;
                temp.podlazi = ((TextBox)e.EditingElement).Text;
            }
            if (e.EditingElement.Uid == "dgTextBoxFromObecny2")
            {
                temp = (ProstupDetail)e.Row.Item;
                temp.Name = ((TextBox)e.EditingElement).Text;
            }
            if (e.EditingElement.Uid == "dgComboBoxKategorie")
            {
                temp = (ProstupDetail)e.Row.Item;
                temp.kategorieProstupu = ((ComboBox)e.EditingElement).Text;
            }
            if (e.EditingElement.Uid == "dgComboBoxVnitrniUzel")
            {
                temp = (ProstupDetail)e.Row.Item;
                temp.frameAxis = ((ComboBox)e.EditingElement).Text;
            }

            {
                if (e.EditingElement.Uid == "dgToggleButtonZachodSW")
                {
                    temp = (ProstupDetail)e.Row.Item;
                    temp.zachodSW = ((ToggleButton)e.EditingElement).IsChecked ?? false;
                }
            }
            {
                if (e.EditingElement.Uid == "dgToggleButtonKoordinacni")
                {
                    temp = (ProstupDetail)e.Row.Item;
                    temp.typKoordinacni = ((ToggleButton)e.EditingElement).IsChecked ?? false;
                }
            }
            {
                // Sizes are stored only when the text parses; otherwise the previous value stays.
                if(e.EditingElement.Uid== "dgTextBoxToObecny2")
                {
                    if (toDouble(((TextBox)e.EditingElement).Text, out double d))
                    {
                        temp = (ProstupDetail)e.Row.Item;
                        temp.sirkaA = d;
                    }
                }
                 
            }
            {
                if (e.EditingElement.Uid == "dgTextBoxToObecny3")
                {
                    if (toDouble(((TextBox)e.EditingElement).Text, out double d))
                    {
                        temp = (ProstupDetail)e.Row.Item;
                        temp.vyskaA = d;
                    }
                }
            }
        }

        //převod string na double
        private bool toDouble(string txt, out double d)
        {
            if (double.TryParse(txt, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CreateSpecificCulture("cs-CZ"), out d))
            {
                return true;
            }

            if (double.TryParse(txt, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows only the comment column for the selected item. Car_SW_TRUE or Car_ZAMOK_FALSE,
        /// chosen by zachodSW, is searched for the property named in visibility; that property's
        /// XmlElement name is the header of the column to show.
        /// </summary>
        private void dgItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int indexDG = dgItems.Items.IndexOf(dgItems.SelectedItem);
            // Count > 0 also ensures the fallback to item 0 below has an item to take.
            if (indexDG >= 0 && App.Prostupy.Items.Count > 0)
            {
                if (parentForm is null)
                {
                    visibleComments = displayItems[indexDG];
                }
                FrameworkElement feResources = (parentForm?.tabControl.SelectedItem as ContentControl)?.Content as FrameworkElement;
                TextBox txtNameOfProstup = (TextBox)feResources?.FindName("txtNameOfProstup");
                ComboBox cmbJmenoSW = (ComboBox)feResources?.FindName("cmb_jmenoSW");
                List<ComboBoxItem> items = cmbJmenoSW?.Items.Cast<ComboBoxItem>().ToList();
                ProstupStatus? status = null;
                ProstupStatus? statusDisplay = null;
                if (parentForm!=null)
                {
                    foreach (ComboBoxItem i in items)
                    {
                        if (cmbJmenoSW.SelectedItem == i)
                        {
                            i.IsSelected = true;
                        }
                        else
                        {
                            i.IsSelected = false;
                        }

                        if (visibleComments != null)
                        {
                            status = visibleComments.status;
                            statusDisplay = visibleComments.statusDisplay;
                        }
                    }
                }

                
                
                if (parentForm != null)
                {
                    parentForm.cmb_status.SelectedItem = statusDisplay;
                }
                Type type;
                if (visibleComments is null)
                {
                    visibleComments = App.Prostupy.Items[0];
                }
                // btnRemove_Click looks for this flag when there is no parent form.
                foreach (ProstupDetail p in App.Prostupy.Items)
                {
                    p.visible = false;
                }
                visibleComments.visible = true;
                switch (visibleComments.zachodSW)
                {
                    case (true):
                        type = typeof(Car_SW_TRUE);
                        break;
                    default:
                        type = typeof(Car_ZAMOK_FALSE);
                        break;
                }

                //tady je začátek dávání/nedávání vizibility k comments
                System.Reflection.PropertyInfo propSWComments = type.GetProperty(visibleComments.visibility);

                if (propSWComments != null)
                {
                    // Single needs exactly one column with that header, and First needs the
                    // property to carry an XmlElementAttribute.
                    var column = dgItems.Columns.Single(x => x.Header as string == propSWComments.GetCustomAttributes(true).OfType<System.Xml.Serialization.XmlElementAttribute>().First().ElementName);
                    column.Visibility = Visibility.Visible;
                    lvComments.ItemsSource = visibleComments.comments.comments;
                    foreach (DataGridColumn c in dgItems.Columns)
                    {
                        Type myClassType = type;
                        PropertyInfo[] pis = myClassType.GetProperties();
                        string propId = "";
                        // Columns without a Binding, such as template columns, keep their
                        // visibility.
                        if (!(c.ClipboardContentBinding is Binding binding)) continue;
                        foreach (PropertyInfo pi in pis)
                        {
                            if (binding.Path?.Path is null) continue;
                            if (pi.Name == binding.Path.Path.TrimStart('}'))
                            {
                                propId = pi.GetCustomAttributes(true).OfType<System.Xml.Serialization.XmlElementAttribute>().First().ElementName;
                            }
                        }

                        // propId stays empty when no property matches the column's binding, so
                        // such columns are hidden.
                        if (c.Header.Equals(propId))
                        {
                            if (c.Header.Equals(propSWComments.GetCustomAttributes(true).OfType<System.Xml.Serialization.XmlElementAttribute>().First().ElementName))
                            {
                                c.Visibility = Visibility.Visible;

                            }
                            else
                            {
                                c.Visibility = Visibility.Hidden;
                            }
                        }
                        else
                        {
                            c.Visibility = Visibility.Hidden;
                        }
                        if (c.Header.ToString() == "Objednáno" && cmbJmenoSW?.Text == "SW")
                        {
                            c.Visibility = Visibility.Hidden;
                        }

                    }
                }
            }
        }

        private void cbPozarniUcpavka_Click(object sender, RoutedEventArgs e)
        {

        }

        private void dgItems_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var obj = e.EditingEventArgs.Source as DataGridCell;
            if (obj != null)
            {
                DataGridCell cell = obj as DataGridCell;
                if (obj != null)
                {
                    cell.Background = System.Windows.Media.Brushes.LightGreen;
                }
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            isEventEnabled = true;
        }

        public void Initialize()
        {

        }
    }
}
