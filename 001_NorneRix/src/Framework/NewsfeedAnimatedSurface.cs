/*
 * Builds a translucent overlay for a newsfeed video cell: an outer grid holding a three-row,
 * two-column inner grid, plus factory methods that create labels and buttons, wrap each in an
 * AnimatedView, place it in a fixed cell and track it. Every wrapper made by the factories goes
 * into one shared list. SetPlayState can then pause or resume them all together, and
 * RemoveAllAnimViews can drop them. Whole-surface fading and waiting go through a separate wrapper
 * around the outer grid. When bound to a BetVM, the surface registers itself on that view model's
 * newsfeed item so the item can reach it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class NewsfeedAnimatedSurface : ContentView
    {
        /// <summary>
        /// Every wrapper created by GetLabel or GetAnimTextButton, whether or not it was placed in
        /// a grid; entries leave only through RemoveAllAnimViews.
        /// </summary>
        readonly List<IAnimatedView> animatedViews = new List<IAnimatedView>();

        /// <summary>
        /// Wraps the outer grid itself with a null parent; Wait, AnimFadeTo and SetPlayState use it
        /// to act on the whole surface rather than on single children.
        /// </summary>
        private readonly AnimatedView<Grid> AnimatedView;

        private readonly Grid surface;
        private Grid forAgainstGrid;

        public NewsfeedAnimatedSurface(double videoSize)
        {
            // Outer grid with no row or column definitions, so every child shares one cell and
            // overlaps forAgainstGrid; the 0.2 alpha black lets the video show through.
            surface = new Grid
            {
                Padding = 0,
                BackgroundColor = Color.FromRgba(0f, 0f, 0f, 0.2d),
            };

            var dim = videoSize;
            // When the header and footer are overlaid on the video, their combined height is taken
            // off the usable dimension.
            if (App.BetCommentCellStyle.OverlayHeaderFooter)
            {
                dim -= App.BetCommentCellStyle.HeaderHeight + App.BetCommentCellStyle.FooterHeight;
            }

            var thirdDim = dim / 2;
            // Top and bottom rows are fixed at a quarter of the full video size; e.g. videoSize
            // 400 gives 100-unit rows. The middle row is the only star row, so it takes all
            // remaining height despite its 0.5 weight.
            var fourthDim = videoSize / 4;

            forAgainstGrid = new Grid
            {
                Padding = 0,
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = fourthDim },
                    new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) },
                    new RowDefinition { Height = fourthDim },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(),
                    new ColumnDefinition()
                }
            };

            surface.Children.Add(forAgainstGrid);

            AnimatedView = new AnimatedView<Grid>(null, surface);

            Content = surface;
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Contexts that are not a BetVM are ignored, leaving any earlier registration in
            // place.
            var VM = BindingContext as BetVM;
            if (VM == null)
            {
                return;
            }

            VM.NewsfeedItem.NewsfeedAnimatedSurface = this;
        }

        public AnimatedView<FormsLabel> GetHeaderLabel(string text)
        {
            var ret = GetLabel(text);
            ret.View.HorizontalOptions = LayoutOptions.Start;
            ret.View.VerticalOptions = LayoutOptions.Start;
            // Added to the outer grid at cell (0,0), which is its only cell, so Start/Start pins
            // the label to the top-left corner of the whole surface.
            surface.Children.Add(ret.View, 0, 0);
            return ret;
        }

        public AnimatedView<FormsLabel> GetCenterLabel(string text)
        {
            var ret = GetLabel(text);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Heavy, 22d);
            ret.View.HorizontalOptions = LayoutOptions.Center;
            ret.View.VerticalOptions = LayoutOptions.Center;
            // Span overload takes left, right, top and bottom with exclusive ends, so (0,2,1,2)
            // covers both columns of the middle row.
            forAgainstGrid.Children.Add(ret.View, 0, 2, 1, 2);
            return ret;
        }

        public AnimatedView<FormsLabel> GetCenterTopLabel(string text)
        {
            // Reuses GetCenterLabel's font and cell and only moves the label to the top of the
            // middle row.
            var ret = GetCenterLabel(text);
            ret.View.VerticalOptions = LayoutOptions.Start;
            return ret;
        }

        public AnimatedView<FormsLabel> GetCenterBottomLabel(string text)
        {
            var ret = GetLabel(text);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Roman, 15d);
            ret.View.HorizontalOptions = LayoutOptions.Center;
            ret.View.VerticalOptions = LayoutOptions.End;
            // Shares the middle-row cell with the center labels; End keeps it at the bottom so it
            // can sit under a center or center-top label.
            forAgainstGrid.Children.Add(ret.View, 0, 2, 1, 2);
            return ret;
        }

        public AnimatedView<FormsLabel> GetBottomLabel(string text)
        {
            var ret = GetLabel(text);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Roman, 15d);
            ret.View.HorizontalOptions = LayoutOptions.Center;
            ret.View.VerticalOptions = LayoutOptions.Center;
            forAgainstGrid.Children.Add(ret.View, 0, 2, 2, 3);
            return ret;
        }

        public AnimatedView<FormsLabel> GetBetMakerTitle(string text)
        {
            var ret = GetLabel(text);
            // Right-aligned in the left column, so it meets GetBetMakerOutcome, which is
            // left-aligned in the right column, at the vertical centre line.
            ret.View.HorizontalOptions = LayoutOptions.End;
            ret.View.VerticalOptions = LayoutOptions.Center;
            forAgainstGrid.Children.Add(ret.View, 0, 0);
            return ret;
        }

        public AnimatedView<FormsLabel> GetBetMakerOutcome(string text, bool usePosColor = false, bool useNegColor = false)
        {
            var ret = GetLabel(text, usePosColor, useNegColor);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Heavy, 22d);
            ret.View.HorizontalOptions = LayoutOptions.Start;
            ret.View.VerticalOptions = LayoutOptions.Center;
            forAgainstGrid.Children.Add(ret.View, 1, 0);
            return ret;
        }

        public AnimatedView<FormsLabel> GetYourVoteTitle(string text)
        {
            var ret = GetLabel(text);
            ret.View.HorizontalOptions = LayoutOptions.End;
            ret.View.VerticalOptions = LayoutOptions.Start;
            forAgainstGrid.Children.Add(ret.View, 0, 1);
            // Text is bottom-aligned inside a label pinned to the top of the middle row;
            // GetYourVoteOutcome uses the same alignment so the pair line up across the centre.
            ret.View.YAlign = TextAlignment.End;
            return ret;
        }

        public AnimatedView<FormsLabel> GetYourVoteOutcome(string text, bool usePosColor = false, bool useNegColor = false)
        {
            var ret = GetLabel(text, usePosColor, useNegColor);
            ret.View.HorizontalOptions = LayoutOptions.Start;
            ret.View.VerticalOptions = LayoutOptions.Start;
            forAgainstGrid.Children.Add(ret.View, 1, 1);
            ret.View.YAlign = TextAlignment.End;
            return ret;
        }

        public AnimatedView<FormsLabel> GetFinalOutcome(string text, bool usePosColor = false, bool useNegColor = false)
        {
            var ret = GetLabel(text, usePosColor, useNegColor);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Heavy, 30d);
            ret.View.HorizontalOptions = LayoutOptions.Center;
            ret.View.VerticalOptions = LayoutOptions.Center;
            ret.View.YAlign = TextAlignment.Center;
            // Same span as GetCenterLabel but with a larger 30-point font; both occupy the middle
            // row if both are created.
            forAgainstGrid.Children.Add(ret.View, 0, 2, 1, 2);
            return ret;
        }

        public AnimatedView<Button> GetForButton(string text)
        {
            var ret = GetAnimTextButton(text);
            ret.View.BackgroundColor = App.AppMasterStyle.AppBlueColor;
            // For and Against buttons fill the left and right middle cells respectively and differ
            // only in background colour.
            forAgainstGrid.Children.Add(ret.View, 0, 1);
            return ret;
        }

        public AnimatedView<Button> GetAgainstButton(string text)
        {
            var ret = GetAnimTextButton(text);
            ret.View.BackgroundColor = App.AppMasterStyle.ButtonBackgroundColor;
            forAgainstGrid.Children.Add(ret.View, 1, 1);
            return ret;
        }

        public AnimatedView<Button> GetTopButton(string text, uint index, bool highlight = false)
        {
            var ret = GetAnimTextButton(text);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Roman, 20d);

            if (highlight)
            {
                ret.View.BackgroundColor = App.AppMasterStyle.ButtonBackgroundColor;
            }
            else
            {
                // Unhighlighted top buttons use the blue at 30% alpha, whereas GetBottomButton
                // uses it at full strength.
                ret.View.BackgroundColor = App.AppMasterStyle.AppBlueColor.MultiplyAlpha(0.3d);
            }

            // The integer overload of FromRgba takes 0–255 channels, so this is black at about 25%
            // opacity.
            ret.View.BorderColor = Color.FromRgba(0, 0, 0, 64);
            ret.View.BorderRadius = 0;
            ret.View.BorderWidth = 1d;

            // Xamarin.Forms reports Height as -1 until the view has been laid out, so sizing only
            // applies after the first layout; e.g. a 400×400 surface gives 100×100 buttons.
            if (Height != -1)
            {
                ret.View.WidthRequest = Width / 4;
                ret.View.HeightRequest = Height / 4;
            }

            // Indexes 0–2 fill the left column and 3–5 the right, each as Start, Center or End.
            // Any larger index places nothing, yet the button stays in animatedViews.
            switch (index)
            {
                case 0:
                    ret.View.HorizontalOptions = LayoutOptions.Start;
                    forAgainstGrid.Children.Add(ret.View, 0, 0);
                    break;

                case 1:
                    ret.View.HorizontalOptions = LayoutOptions.Center;
                    forAgainstGrid.Children.Add(ret.View, 0, 0);
                    break;

                case 2:
                    ret.View.HorizontalOptions = LayoutOptions.End;
                    forAgainstGrid.Children.Add(ret.View, 0, 0);
                    break;

                case 3:
                    ret.View.HorizontalOptions = LayoutOptions.Start;
                    forAgainstGrid.Children.Add(ret.View, 1, 0);
                    break;

                case 4:
                    ret.View.HorizontalOptions = LayoutOptions.Center;
                    forAgainstGrid.Children.Add(ret.View, 1, 0);
                    break;

                case 5:
                    ret.View.HorizontalOptions = LayoutOptions.End;
                    forAgainstGrid.Children.Add(ret.View, 1, 0);
                    break;
            }

            return ret;
        }

        public AnimatedView<Button> GetBottomButton(string text, uint index, bool highlight = false)
        {
            var ret = GetAnimTextButton(text);
            ret.View.Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Roman, 20d);

            if (highlight)
            {
                ret.View.BackgroundColor = App.AppMasterStyle.ButtonBackgroundColor;
            }
            else
            {
                ret.View.BackgroundColor = App.AppMasterStyle.AppBlueColor;
            }

            ret.View.BorderColor = Color.FromRgba(0, 0, 0, 64);
            ret.View.BorderRadius = 0;
            ret.View.BorderWidth = 1d;

            if (Height != -1)
            {
                ret.View.WidthRequest = Width / 4;
                ret.View.HeightRequest = Height / 4;
            }

            // Same index-to-slot mapping as GetTopButton, but in the bottom row.
            switch (index)
            {
                case 0:
                    ret.View.HorizontalOptions = LayoutOptions.Start;
                    forAgainstGrid.Children.Add(ret.View, 0, 2);
                    break;

                case 1:
                    ret.View.HorizontalOptions = LayoutOptions.Center;
                    forAgainstGrid.Children.Add(ret.View, 0, 2);
                    break;

                case 2:
                    ret.View.HorizontalOptions = LayoutOptions.End;
                    forAgainstGrid.Children.Add(ret.View, 0, 2);
                    break;

                case 3:
                    ret.View.HorizontalOptions = LayoutOptions.Start;
                    forAgainstGrid.Children.Add(ret.View, 1, 2);
                    break;

                case 4:
                    ret.View.HorizontalOptions = LayoutOptions.Center;
                    forAgainstGrid.Children.Add(ret.View, 1, 2);
                    break;

                case 5:
                    ret.View.HorizontalOptions = LayoutOptions.End;
                    forAgainstGrid.Children.Add(ret.View, 1, 2);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Creates and registers the wrapper but does not place the label; every public caller adds
        /// it to a grid. If both colour flags are true, the negative colour wins because it is
        /// applied last.
        /// </summary>
        AnimatedView<FormsLabel> GetLabel(string text, bool usePosColor = false, bool useNegColor = false)
        {
            var label = new FormsLabel
            {
                Font = App.AppMasterStyle.RowFont,
                TextColor = App.AppMasterStyle.TextColor3,
                XAlign = TextAlignment.Center,
                Text = text
            };

            if (usePosColor)
            {
                label.TextColor = App.AppMasterStyle.AppGoldColor;
            }

            if (useNegColor)
            {
                label.TextColor = App.AppMasterStyle.ButtonBackgroundColor;
            }

            // The wrapper's parent is the outer grid even when the label is added to
            // forAgainstGrid.
            var retVal = new AnimatedView<FormsLabel>(surface, label);

            animatedViews.Add(retVal);

            return retVal;
        }

        AnimatedView<Button> GetAnimTextButton(string text)
        {
            var button = new Button()
            {
                TextColor = App.AppMasterStyle.TextColor3,
                Font = App.StyledFont.GetNonScaledFont(App.StyledFont.FontStyle.Black, 35d),
                BorderRadius = 0,
                Text = text
            };

            // As with labels, the wrapper is registered before the caller positions the button.
            var retVal = new AnimatedView<Button>(surface, button);

            animatedViews.Add(retVal);

            return retVal;
        }

        /// <summary>
        /// Delegates to the surface-level wrapper, so callers can sequence animations against the
        /// surface's own timing.
        /// </summary>
        public async Task Wait(uint length)
        {
            await AnimatedView.Wait(length);
        }

        public async Task AnimFadeTo(double opacity, uint length = 1000, uint delay = 0)
        {
            await AnimatedView.AnimFadeTo(opacity, length, delay);
        }

        public void RemoveAllAnimViews()
        {
            // Starts at the outer grid and recurses, so forAgainstGrid and its row and column
            // layout survive and can be refilled with new factory calls.
            RemoveAllAnimViews(surface);
        }

        void RemoveAllAnimViews(Grid grid)
        {
            // Snapshot with ToList because removing from Children while enumerating it would
            // invalidate the enumerator.
            var childList = grid.Children.Where(c => !(c is Grid)).ToList();

            foreach (var child in childList)
            {
                grid.Children.Remove(child);
                // Drops the tracking entry whose view is this exact child, compared by reference.
                // Wrappers never added to a grid are not reached here.
                animatedViews.RemoveAll(av => av.ViewAsObject == child);
            }

            // After the removal pass only Grid children remain, so each cast succeeds and the
            // recursion clears nested grids too.
            foreach (var view in grid.Children)
            {
                RemoveAllAnimViews(view as Grid);
            }
        }

        /// <summary>
        /// Propagates to each tracked child wrapper and then to the surface wrapper, so the whole
        /// overlay pauses or resumes together.
        /// </summary>
        public void SetPlayState(bool newState)
        {
            foreach (var animatedView in animatedViews)
            {
                animatedView.SetPlayState(newState);
            }

            AnimatedView.SetPlayState(newState);
        }
    }
}
