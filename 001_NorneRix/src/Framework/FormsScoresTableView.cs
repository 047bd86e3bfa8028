/*
 * Declares a score-table view: team names, a total row and a list of per-period string triples are
 * bindable, while images, fonts, colour and sizes are plain properties. The six bindable values
 * live in the view's BindableObject store through GetValue and SetValue, so they can be binding
 * targets and raise PropertyChanged. The plain properties give neither.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsScoresTableView : View
    {
        /// <summary>
        /// The generic Create names the property by lambda, defaults it to null and registers no
        /// change callback, so a new value only raises the standard PropertyChanged notification.
        /// </summary>
        public static readonly BindableProperty AwayTeamNameProperty = BindableProperty.Create<FormsScoresTableView, string>(p => p.AwayTeamName, null, propertyChanged:null);
        public static readonly BindableProperty HomeTeamNameProperty = BindableProperty.Create<FormsScoresTableView, string>(p => p.HomeTeamName, null, propertyChanged: null);
        public static readonly BindableProperty TotalTitleProperty = BindableProperty.Create<FormsScoresTableView, string>(p => p.TotalTitle, null, propertyChanged: null);
        public static readonly BindableProperty TotalAwayValueProperty = BindableProperty.Create<FormsScoresTableView, string>(p => p.TotalAwayValue, null, propertyChanged: null);
        public static readonly BindableProperty TotalHomeValueProperty = BindableProperty.Create<FormsScoresTableView, string>(p => p.TotalHomeValue, null, propertyChanged: null);
        /// <summary>
        /// Periods defaults to null rather than an empty list, so readers must handle null;
        /// changing the list's contents in place never calls SetValue and so raises no
        /// notification.
        /// </summary>
        public static readonly BindableProperty PeriodsProperty = BindableProperty.Create<FormsScoresTableView, List<Tuple<string, string, string>>>(p => p.Periods, null, propertyChanged: null);


        public string AwayTeamName
        {
            // The "as" cast makes the getter return null both when nothing was set and when a
            // value of another type is stored.
            get { return GetValue(AwayTeamNameProperty) as string; }
            set { SetValue(AwayTeamNameProperty, value); }
        }

        public string HomeTeamName
        {
            get { return GetValue(HomeTeamNameProperty) as string; }
            set { SetValue(HomeTeamNameProperty, value); }
        }

        public string TotalTitle
        {
            get { return GetValue(TotalTitleProperty) as string; }
            set { SetValue(TotalTitleProperty, value); }
        }

        public string TotalAwayValue
        {
            get { return GetValue(TotalAwayValueProperty) as string; }
            set { SetValue(TotalAwayValueProperty, value); }
        }

        public string TotalHomeValue
        {
            get { return GetValue(TotalHomeValueProperty) as string; }
            set { SetValue(TotalHomeValueProperty, value); }
        }

        public List<Tuple<string, string, string>> Periods
        {
            // Only a List of three-string tuples comes back; any other stored type reads as null.
            get { return GetValue(PeriodsProperty) as List<Tuple<string, string, string>>; }
            set { SetValue(PeriodsProperty, value); }
        }


        /// <summary>
        /// From here on the members are ordinary auto-properties, so bindings cannot target them
        /// and assigning them notifies nothing.
        /// </summary>
        public string       BackgroundImageSource   { get; set; }
        public string       RightMaskImageSource    { get; set; }
        public string       LeftMaskImageSource     { get; set; }

        public Color        TextColor               { get; set; }
        public Font         NameFont                { get; set; }
        public Font         TotalTitleFont          { get; set; }
        public Font         TotalValueFont          { get; set; }
        public Font         PeriodTitleFont         { get; set; }
        public Font         PeriodValueFont         { get; set; }

        /// <summary>
        /// These sizes start at 0 until assigned; nothing here checks ranges or sign.
        /// </summary>
        public double       TitleRowHeight          { get; set; }
        public double       RowHeight               { get; set; }
        public double       ColumnWidth             { get; set; }
        public double       NameLabelLeftMargin     { get; set; }
        public double       NameLabelRightMargin    { get; set; }
        public double       TotalLabelLeftMargin    { get; set; }
        public double       TotalLabelRightMargin   { get; set; }
        public double       MaskImageWidth          { get; set; }

        public double       TableContentLeftMargin  { get; set; }
        public double       TableContentRightMargin { get; set; }
    }
}
