/*
 * Shows a row of coloured bars, one per task in a TaskBarViewModel, padded out to at least ten
 * slots. Assigning DataSource moves the PropertyChanged subscription to the new model and rebuilds
 * the grid. Later "TaskStates" notifications only recolour the existing bars.
 */
using System;
using Xamarin.Forms;
using System.ComponentModel;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public class TaskBarControl : ContentView
	{
		private TaskBarViewModel vm;
		private Grid grid;

		private const int kMinTaskSlots = 10;

		public TaskBarControl()
		{
			float m = 1.0f;
			// On iOS tablets m is 2, giving padding of 20 and column spacing of 12 instead of 10
			// and 6.
			if ((Device.Idiom == TargetIdiom.Tablet) && (Device.OS == TargetPlatform.iOS))
			{
				m = 2f;
			}

			grid = new Grid() {
				Padding = new Thickness(10f * m),
				ColumnSpacing = 6 * m
			};
			Content = grid;
		}

		public TaskBarViewModel DataSource
		{
			get {
				return vm;
			}

			set {
				// Assigning the same instance again does nothing, so the grid is not rebuilt.
				if (vm != value) {
					if (vm != null) {
						vm.PropertyChanged -= DataSource_PropertyChanged;
					}

					vm = value;

					if (vm != null) {
						vm.PropertyChanged += DataSource_PropertyChanged;
					}

					RecreateGrid();
				}
			}
		}

		private void UpdateTasksColors()
		{
			// Assumes child i is the BoxView for task i; RecreateGrid always creates at least
			// TaskCount children.
			for (var i = 0; i < vm.TaskCount; i++)
			{
				var indicator = grid.Children[i] as BoxView;

				switch (vm.GetTaskState (i)) {
				case TaskState.Completed:
					indicator.Color = Color.Lime;
					break;
				case TaskState.Current:
					indicator.Color = Color.Yellow;
					break;
				case TaskState.NotStarted:
					indicator.Color = Color.Gray;
					break;
				}
			}
		}

		void DataSource_PropertyChanged (object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == "TaskStates")
			{
				UpdateTasksColors ();
			}
		}

		private void RecreateGrid()
		{
			var taskCount = vm != null ? vm.TaskCount : 0;
			var tasksCount = Math.Max (taskCount, kMinTaskSlots);
			var columnCount = grid.ColumnDefinitions.Count;
			// Removing at the fixed index tasksCount on each pass drops the next surplus column:
			// going from 12 columns to 10 removes index 10 twice.
			for (var i = tasksCount; i < columnCount; i++)
			{
				grid.Children.RemoveAt(tasksCount);
				grid.ColumnDefinitions.RemoveAt(tasksCount);

			}

			columnCount = grid.ColumnDefinitions.Count;
			for (var i = columnCount; i < tasksCount; i++) {
				var col = new ColumnDefinition () {
					Width = new GridLength (1, GridUnitType.Star)
				};

				grid.ColumnDefinitions.Add (col);

				// create tasks indicator
				var indicator = new BoxView ();
				indicator.SetValue (Grid.ColumnProperty, i);

				grid.Children.Add (indicator);
			}

			if (vm != null) {
				UpdateTasksColors ();
			}

			// Slots beyond the real tasks are coloured maroon; with a null DataSource, all ten
			// slots are maroon.
			for (var i = taskCount; i < tasksCount; i++) {
				var indicator = grid.Children[i] as BoxView;

				indicator.Color = Color.Maroon;
			}
		}
	}
}
