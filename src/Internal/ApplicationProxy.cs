using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;

namespace RevitTools.Internal
{
	/// <summary>
	/// Per-application state for the add-in: the UI application it was started with, the documents
	/// it tracks as DocumentProxy, and the feature stores kept for the whole application.
	/// </summary>
	public class ApplicationProxy
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler<DocumentProxy> activeDocumentChanged;
		
		public UIControlledApplication UIApplication;

		public DocumentProxy ActiveDocument;

		private List<DocumentProxy> Documents;

		public List<FeatureStore> ApplicationStore;
		
		public event EventHandler<DocumentProxy> ActiveDocumentChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		public AddInId AddInId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public ParameterManager ParameterManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApplicationProxy(UIControlledApplication uiApplication)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeProperties()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeStore()
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HookUpBasicEvents()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DocumentProxy GetDocument(Document document)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FeatureStore GetFeatureStore(Type type)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentOpened(Object sender, DocumentOpenedEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentClosing(Object sender, DocumentClosingEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentChanged(Object sender, DocumentChangedEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentSaving(Object sender, DocumentSavingEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DocumentSavingAs(Object sender, DocumentSavingAsEventArgs e)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ViewActivated(Object sender, ViewActivatedEventArgs e)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentOpenedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentCreatedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentClosingEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<ViewActivatedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentChangedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentSavingEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentSavingAsEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentSavedEventArgs> action)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void HookUpEvent(EventHandler<DocumentProxy> action)
		{
			
		}
	}
}
