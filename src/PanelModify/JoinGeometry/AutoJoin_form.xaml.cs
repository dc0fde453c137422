using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Ixsato.Licence.Common;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;

namespace RevitTools.PanelModify.JoinGeometry;

public partial class AutoJoin_Form : Window
{
	private int step;

	public Autodesk.Revit.DB.Document document;

	public ObservableCollection<AutoJoinItem> autoJoinItems;

	public Autodesk.Revit.UI.Selection.Selection selection;

	/// <summary>
	/// Adds the title-bar help button. This needs the window handle, so it runs here rather than in
	/// the constructor; SetWindowPos makes the frame redraw with the new style.
	/// </summary>
	protected override void OnSourceInitialized(EventArgs e)
	{
		const int GWL_EXSTYLE = -20;
		const uint WS_EX_CONTEXTHELP = 0x400;
		const uint SWP_FRAME_REFRESH = 0x27;
		base.OnSourceInitialized(e);
		IntPtr hwnd = new WindowInteropHelper(this).Handle;
		uint exStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
		SetWindowLong(hwnd, GWL_EXSTYLE, exStyle | WS_EX_CONTEXTHELP);
		SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0, SWP_FRAME_REFRESH);
		((HwndSource)PresentationSource.FromVisual(this)).AddHook(HelpHook);
	}

	private IntPtr HelpHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		const int WM_SYSCOMMAND = 0x0112;
		const int SC_CONTEXTHELP = 0xF180;
		// The low four bits of the command are masked off before comparing. Handling the message
		// keeps the window out of help mode, and any failure to open help is ignored.
		if (msg == WM_SYSCOMMAND && ((int)wParam & 0xFFF0) == SC_CONTEXTHELP)
		{
			handled = true;
			try
			{
				ContextualHelp contextualHelp = new ContextualHelp(ContextualHelpType.ChmFile, "Proficad_CZ_chm");
				contextualHelp.Launch();
			}
			catch
			{
			}
		}
		return IntPtr.Zero;
	}

	[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
	private static extern uint GetWindowLong(IntPtr hwnd, int index);

	[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
	private static extern int SetWindowLong(IntPtr hwnd, int index, uint newStyle);

	[DllImport("user32.dll", EntryPoint = "SetWindowPos")]
	private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, uint flags);

	public AutoJoin_Form()
	{
		InitializeComponent();
		gdProgress.Visibility = System.Windows.Visibility.Hidden;
		autoJoinItems = new ObservableCollection<AutoJoinItem>();
		DataContext = autoJoinItems;
		initForm();
	}

	/// <summary>
	/// Loads only when document is set and the setting is "True". In the constructor document is
	/// still null, so the command calls it again once it has set the document.
	/// </summary>
	public void initForm()
	{
		if (document != null && curd.autoJoinSaveLoadSettings == "True")
		{
			LoadDefaultSettingsFile();
		}
	}

	private void btnAddRow_Click(object sender, RoutedEventArgs e)
	{
		F_onAdd(null, null);
	}

	private void F_onAdd(object sender, EventArgs e)
	{
		autoJoinItems.Add(new AutoJoinItem());
		// Selects the new row so Up, Down, Remove and the swap button act on it.
		dgItems.SelectedIndex = autoJoinItems.Count - 1;
	}

	private void btnRemoveRow_Click(object sender, RoutedEventArgs e)
	{
		// Row buttons act on the selected row, not the row they sit in; -1 does nothing.
		int selectedIndex = dgItems.SelectedIndex;
		if (selectedIndex >= 0)
		{
			autoJoinItems.RemoveAt(selectedIndex);
		}
	}

	private void btnCancel_Click(object sender, RoutedEventArgs e)
	{
		Close();
	}

	private void btnJoin_Click(object sender, RoutedEventArgs e)
	{
		// The current list is written to the default settings file before the empty check, so an
		// empty list is saved too.
		if (curd.autoJoinSaveLoadSettings == "True")
		{
			new XmlHelper(AppDomain.CurrentDomain.BaseDirectory).append<SaveItems>(AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\JoinGeometrySettings.ax", new SaveItems
			{
				autojoinItems = autoJoinItems,
				onlyOverLaps = (bool)cbOnlyOverLaps.IsChecked,
				rewriteJoins = (bool)cbOverWrite.IsChecked
			});
		}
		if (autoJoinItems.Count == 0)
		{
			WinformsUIMSGManager.AddError(LicenceStatus.Error, Strings.NonFoundCat, 1, "");
			return;
		}
		gdProgress.Visibility = System.Windows.Visibility.Visible;
		// Runs pairs in list order; joinCategory calls itself for each next step.
		step = 0;
		lblCategory.Content = autoJoinItems[step].cat1Nazev + " <=> " + autoJoinItems[step].cat2Nazev;
		joinCategory(autoJoinItems[step]);
	}

	/// <summary>
	/// Runs in two phases through AutoJoin: first it collects the pairs of the row, then it joins
	/// them inside one transaction group, moving the progress bar.
	/// </summary>
	private void joinCategory(AutoJoinItem cats)
	{
		AutoJoin autoJoin = new AutoJoin(document);
		ElementMulticategoryFilter categoryFilter = new ElementMulticategoryFilter(new List<BuiltInCategory>
		{
			(BuiltInCategory)cats.cat1ID,
			(BuiltInCategory)cats.cat2ID
		});
		pgProgress.Minimum = 0.0;
		pgProgress.Value = 0.0;
		Dispatcher.Invoke(new Action(UpdateLayout));
		Func<double> setProgressMaximum = delegate
		{
			pgProgress.Maximum = new FilteredElementCollector(document, document.ActiveView.Id).WhereElementIsNotElementType().WhereElementIsViewIndependent().WherePasses(categoryFilter)
				.GetElementCount();
			pgProgress.Dispatcher.Invoke(new Action(UpdateLayout));
			return pgProgress.Maximum;
		};
		autoJoin.Progress = delegate
		{
			pgProgress.Value += 1.0;
			pgProgress.Dispatcher.Invoke(new Action(UpdateLayout));
		};
		List<ElementPair> pairs = autoJoin.FindPairs(cats, categoryFilter, (bool)cbOnlyOverLaps.IsChecked);
		if (document != null && !document.IsReadOnly && !document.IsModifiable)
		{
			setProgressMaximum();
		}
		autoJoin.Join(pairs, cats, (bool)cbOverWrite.IsChecked);
		Dispatcher.Invoke(new Action(UpdateLayout));
		if (++step < autoJoinItems.Count)
		{
			lblCategory.Content = autoJoinItems[step].cat1Nazev + " <=> " + autoJoinItems[step].cat2Nazev;
			joinCategory(autoJoinItems[step]);
		}
		else
		{
			// Closes the dialog after the last pair. This needs the window to be shown with
			// ShowDialog.
			DialogResult = true;
		}
	}

	private void btnLoad_Click(object sender, RoutedEventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog
		{
			FileName = "Document",
			DefaultExt = ".ax",
			Filter = "AX documents (.ax)|*.ax",
			InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\"
		};
		if (openFileDialog.ShowDialog() == true)
		{
			string fileName = openFileDialog.FileName;
			loadFileSettings(fileName);
		}
	}

	private void loadFileSettings(string fileName)
	{
		// An empty file name loads nothing.
		if (fileName != "")
		{
			string text = File.ReadAllText(fileName);
			new XmlHelper(AppDomain.CurrentDomain.BaseDirectory).set(text);
			setItemsCount(fileName.Contains("Vinyls"));
		}
	}

	private void LoadDefaultSettingsFile()
	{
		setItemsCount(LoadXMLFile().Contains("Vinyls"));
	}

	/// <summary>
	/// If the default file says "False" for autoJoinAllAttached, the Basic_2021 file is loaded
	/// instead, unless it also says "False". Returns the path used.
	/// </summary>
	private string LoadXMLFile()
	{
		string settingsPath = AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\JoinGeometrySettings.ax";
		JoinItemSetting joinItemSetting = new XmlHelper(AppDomain.CurrentDomain.BaseDirectory).get<JoinItemSetting>(settingsPath);
		if (joinItemSetting != null && joinItemSetting.autoJoinAllAttached == "False")
		{
			JoinItemSetting basicSetting = new XmlHelper(AppDomain.CurrentDomain.BaseDirectory).get<JoinItemSetting>(AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\JoinGeometrySettings_Basic_2021.ax");
			if (basicSetting == null || basicSetting.autoJoinAllAttached != "False")
			{
				new XmlHelper(AppDomain.CurrentDomain.BaseDirectory).set(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\JoinGeometrySettings_Basic_2021.ax"));
				settingsPath = AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\JoinGeometrySettings_Basic_2021.ax";
			}
		}
		return settingsPath;
	}

	/// <summary>
	/// Counts cover the whole document, while joins only see the active view. Replaces the
	/// collection and DataContext, so any reference to the old collection no longer reaches the
	/// grid.
	/// </summary>
	private void setItemsCount(bool convertName)
	{
		SaveItems saveItems = new XmlHelper(AppDomain.CurrentDomain.BaseDirectory).get<SaveItems>();
		foreach (AutoJoinItem autojoinItem in saveItems.autojoinItems)
		{
			autojoinItem.cat1Count = getCategoryCount(autojoinItem.cat1ID);
			autojoinItem.cat2Count = getCategoryCount(autojoinItem.cat2ID);
			if (convertName)
			{
				autojoinItem.cat1Nazev = JoinItemSetting.convertName_2021_2024(autojoinItem.cat1Nazev);
				autojoinItem.cat2Nazev = JoinItemSetting.convertName_2021_2024(autojoinItem.cat2Nazev);
			}
		}
		autoJoinItems = new ObservableCollection<AutoJoinItem>(saveItems.autojoinItems);
		DataContext = autoJoinItems;
		cbOnlyOverLaps.IsChecked = saveItems.onlyOverLaps;
		cbOverWrite.IsChecked = saveItems.rewriteJoins;
	}

	private int getCategoryCount(int catID)
	{
		return new FilteredElementCollector(document).OfCategory((BuiltInCategory)catID).Count();
	}

	private void btnSave_Click(object sender, RoutedEventArgs e)
	{
		XmlHelper xmlHelper = new XmlHelper(AppDomain.CurrentDomain.BaseDirectory);
		SaveFileDialog saveFileDialog = new SaveFileDialog
		{
			InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "JoinGeometrySettings\\"
		};
		if (saveFileDialog.ShowDialog() == true)
		{
			xmlHelper.save(saveFileDialog.FileName, new SaveItems
			{
				autojoinItems = autoJoinItems,
				onlyOverLaps = (bool)cbOnlyOverLaps.IsChecked,
				rewriteJoins = (bool)cbOverWrite.IsChecked
			});
		}
	}

	private void btnDown_Click(object sender, RoutedEventArgs e)
	{
		int selectedIndex = dgItems.SelectedIndex;
		if (selectedIndex != -1 && selectedIndex != autoJoinItems.Count - 1)
		{
			int targetIndex = selectedIndex + 1;
			AutoJoinItem item = autoJoinItems[selectedIndex];
			AutoJoinItem value = autoJoinItems[targetIndex];
			// Swapping through the indexer raises Replace, so the grid updates. Reselecting keeps
			// the moved row selected for repeated clicks.
			autoJoinItems[targetIndex] = item;
			autoJoinItems[selectedIndex] = value;
			dgItems.SelectedIndex = targetIndex;
		}
	}

	private void btnUp_Click(object sender, RoutedEventArgs e)
	{
		int selectedIndex = dgItems.SelectedIndex;
		if (selectedIndex != -1 && selectedIndex != 0)
		{
			int targetIndex = selectedIndex - 1;
			AutoJoinItem item = autoJoinItems[selectedIndex];
			AutoJoinItem value = autoJoinItems[targetIndex];
			autoJoinItems[targetIndex] = item;
			autoJoinItems[selectedIndex] = value;
			dgItems.SelectedIndex = targetIndex;
		}
	}

	private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
	{
		autoJoinItems.Clear();
	}

	private void btnSwitch_Click(object sender, RoutedEventArgs e)
	{
		int selectedIndex = dgItems.SelectedIndex;
		if (selectedIndex >= 0)
		{
			// Swaps names, ids and counts together so each row stays consistent.
			string cat1Nazev = autoJoinItems[selectedIndex].cat2Nazev;
			string cat2Nazev = autoJoinItems[selectedIndex].cat1Nazev;
			int cat1ID = autoJoinItems[selectedIndex].cat2ID;
			int cat2ID = autoJoinItems[selectedIndex].cat1ID;
			int cat2Count = autoJoinItems[selectedIndex].cat1Count;
			int cat1Count = autoJoinItems[selectedIndex].cat2Count;
			autoJoinItems[selectedIndex].cat1Nazev = cat1Nazev;
			autoJoinItems[selectedIndex].cat2Nazev = cat2Nazev;
			autoJoinItems[selectedIndex].cat1ID = cat1ID;
			autoJoinItems[selectedIndex].cat2ID = cat2ID;
			autoJoinItems[selectedIndex].cat1Count = cat1Count;
			autoJoinItems[selectedIndex].cat2Count = cat2Count;
		}
	}
}
