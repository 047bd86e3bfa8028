/*
 * Animates properties of one Xamarin.Forms view with AVTweener timers instead of the built-in
 * animation system. Every animation is stored in a dictionary under its name plus the view's hash
 * code. Each tweener reports progress through two shared handlers, which look up the matching Info
 * and run its callback inside a layout batch. The public To methods each build a step that sets
 * one property, wrap it in an AVAnimation, and hand it to AVAnimate, which returns a task that
 * completes when the animation finishes or is aborted. The fly-in, fade and wait helpers chain
 * those tasks into timed sequences.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

namespace NorneRix.Framework {

    public partial class AnimatedView<T> : IAnimatedView where T : View {

        /// <summary>
        /// The parent layout is kept only to measure where the fly-in animations start from.
        /// </summary>
        public AnimatedView( Layout<View> parentView, T view ) {

            this.parentView = parentView;
            View = view;

        }

        /// <summary>
        /// Passing true calls Start on every registered tweener and passing false calls Pause, so
        /// all of this view's animations resume or freeze together; kinetic ticker entries are not
        /// affected.
        /// </summary>
        public void SetPlayState( bool playState ) {

            foreach ( KeyValuePair<string, Info> keyValuePair in animations ) {

                var info = keyValuePair.Value;

                if ( playState ) {

                    info.tweener.Start();

                } else {

                    info.tweener.Pause();

                }//if

            }//foreach

        }

        public T View { get; set; }

        /// <summary>
        /// Gives the view to callers that use the non-generic IAnimatedView interface.
        /// </summary>
        public object ViewAsObject { get { return this.View; } }

        readonly Layout<View> parentView;
        /// <summary>
        /// Shared by every AnimatedView instance; FadeAndRemoveView uses it to pick a small random
        /// tilt.
        /// </summary>
        static readonly Random random = new Random();

        /// <summary>
        /// Holds what the tweener handlers need for one running animation: the user step, the
        /// optional finished and repeat callbacks, the easing applied to progress, and the tweener
        /// itself.
        /// </summary>
        class Info {

            public Easing Easing { get; set; }
            public uint Rate { get; set; }
            public uint Length { get; set; }
            public Action<double> callback;
            public Action<double, bool> finished;
            public Func<bool> repeat;
            public AVTweener tweener;

        }

        /// <summary>
        /// Running tweener animations, keyed by the name given to AVAnimate plus the view's hash
        /// code, so two views can use the same name without clashing.
        /// </summary>
        Dictionary<string, Info> animations = new Dictionary<string, Info>();
        /// <summary>
        /// Ticker entries keyed the same way; AVAbortAnimation can remove them, but nothing here
        /// adds to them.
        /// </summary>
        Dictionary<string, int> kinetics = new Dictionary<string, int>();

        //--------------------------------------------------------------------------
        //
        // AV Specific methods provide much of the functionality of basic forms
        //
        //--------------------------------------------------------------------------

        public bool AVAbortAnimation( string handle ) {

            // The caller passes the bare name, so the view's hash code is appended here to rebuild
            // the dictionary key.
            handle += View.GetHashCode().ToString();

            if ( animations.ContainsKey( handle ) ) {

                var info = animations[ handle ];

                // The handlers are detached before Stop so that stopping cannot run the normal
                // finished path as well.
                info.tweener.ValueUpdated -= AVHandleTweenerUpdated;
                info.tweener.Finished -= AVHandleTweenerFinished;
                info.tweener.Stop();
                animations.Remove( handle );

                // An aborted animation reports progress 1.0 with the aborted flag set to true, so
                // any task waiting on it completes with true.
                if ( info.finished != null ) {

                    info.finished( 1.0, true );

                }

                // True only when a tweener animation was found; the kinetics branch removes the
                // entry but falls through to return false.
                return true;

            } else if ( kinetics.ContainsKey( handle ) ) {

                AVTicker.Default.Remove( kinetics[ handle ] );
                kinetics.Remove( handle );

            }

            return false;

        }//AVAbortAnimation

        /// <summary>
        /// Runs a composed AVAnimation by passing its combined callback to the progress-only
        /// overload.
        /// </summary>
        public void AVAnimate( string name,
                              AVAnimation animation,
                              uint rate = 16,
                              uint length = 250,
                              Easing easing = null,
                              Action<double, bool> finished = null,
                              Func<bool> repeat = null ) {

            AVAnimate( name, animation.GetCallback(), rate, length, easing, finished, repeat );

        }//AVAnimate

        /// <summary>
        /// Maps eased progress from 0 to 1 onto the range start to end before calling the callback.
        /// </summary>
        public void AVAnimate( string name,
                              Action<double> callback,
                              double start,
                              double end,
                              uint rate = 16,
                              uint length = 250,
                              Easing easing = null,
                              Action<double, bool> finished = null,
                              Func<bool> repeat = null ) {

            AVAnimate<double>( name, AVInterpolate( start, end ), callback, rate, length, easing, finished, repeat );

        }//AVAnimate

        /// <summary>
        /// Every other overload funnels into this one: eased progress is passed through transform
        /// before it reaches callback and finished.
        /// </summary>
        public void AVAnimate<T0>( string name,
                                  Func<double, T0> transform,
                                  Action<T0> callback,
                                  uint rate = 16,
                                  uint length = 250,
                                  Easing easing = null,
                                  Action<T0, bool> finished = null,
                                  Func<bool> repeat = null ) {

            if ( transform == null )
                throw new ArgumentNullException( "transform" );

            if ( callback == null )
                throw new ArgumentNullException( "callback" );

            // Starting an animation under a name that is already running first aborts the old one,
            // which fires its finished callback with aborted true.
            AVAbortAnimation( name );
            name += View.GetHashCode().ToString();

            // The step closes over transform, so the tweener handlers only ever deal with plain
            // double progress.
            Action<double> step = f => callback( transform( f ) );

            Action<double, bool> computedFinished = null;

            if ( finished != null ) {

                // A null finished stays null, and the handlers test for that before calling it.
                computedFinished = ( f, b ) => finished( transform( f ), b );

            }

            // Rate is stored in Info, but only Length is passed to the tweener; a null easing
            // defaults to linear.
            var info = new Info { Rate = rate,
                                    Length = length,
                                    Easing = easing ?? Easing.Linear
            };

            var tweener = new AVTweener( info.Length );

            tweener.Handle = name;
            tweener.ValueUpdated += AVHandleTweenerUpdated;
            tweener.Finished += AVHandleTweenerFinished;

            info.tweener = tweener;
            info.callback = step;
            info.finished = computedFinished;
            info.repeat = repeat;

            animations[ name ] = info;
            // Applies progress 0 at once so the view shows its start value before the first
            // tweener tick.
            info.callback( 0.0 );

            tweener.StartFromBegining();

        }//AVAnimate

        public void AVAnimate( string name,
                              Action<double> callback,
                              uint rate = 16,
                              uint length = 250,
                              Easing easing = null,
                              Action<double, bool> finished = null,
                              Func<bool> repeat = null ) {

            this.AVAnimate<double>( name, x => x, callback, rate, length, easing, finished, repeat );

        }//AVAnimate

        /// <summary>
        /// Looks only at the tweener dictionary, so a kinetic entry with the same name reports
        /// false.
        /// </summary>
        public bool AVAnimationIsRunning( string handle ) {

            handle += View.GetHashCode().ToString();
            return animations.ContainsKey( handle );

        }//AVAnimationIsRunning

        /// <summary>
        /// Runs when a tweener reaches its end; asks the repeat callback whether to loop before
        /// doing anything else.
        /// </summary>
        void AVHandleTweenerFinished( Object o, EventArgs args ) {

            var tweener = o as AVTweener;
            var info = animations[ tweener.Handle ];
            var repeat = false;

            if ( info.repeat != null ) {

                repeat = info.repeat();

            }

            View.BatchBegin();
            // The final step uses the tweener's raw value without easing, so the view lands on the
            // value the tweener ends on.
            info.callback( tweener.Value );

            // The entry is removed before finished runs, so a finished callback can start a new
            // animation under the same name without it being aborted.
            if ( !repeat ) {

                animations.Remove( tweener.Handle );
                tweener.ValueUpdated -= AVHandleTweenerUpdated;
                tweener.Finished -= AVHandleTweenerFinished;

            }

            if ( info.finished != null ) {

                // Normal completion reports aborted as false, which is the result the To methods'
                // tasks complete with.
                info.finished( tweener.Value, false );

            }

            View.BatchCommit();

            // A repeating animation keeps its entry and handlers and simply restarts from the
            // beginning after the batch is committed.
            if ( repeat ) {

                tweener.StartFromBegining();

            }


        }//AVHandleTweenerFinished

        /// <summary>
        /// On each tick the raw tweener value is passed through the stored easing before the step
        /// runs; BatchBegin and BatchCommit group the property changes into one layout pass.
        /// </summary>
        void AVHandleTweenerUpdated( Object o, EventArgs args ) {

            var tweener = o as AVTweener;
            var info = animations[ tweener.Handle ];

            View.BatchBegin();
            info.callback( info.Easing.Ease( tweener.Value ) );
            View.BatchCommit();

        }//AVHandleTweenerUpdated

        /// <summary>
        /// Returns a linear map from progress to value, for example start 2 and end 10 at x 0.25
        /// gives 2 + 8 * 0.25 = 4; when reverse is true, reverseVal replaces end as the target.
        /// </summary>
        public static Func<double, double> AVInterpolate( double start, double end = 1, double reverseVal = 0, bool reverse = false ) {

            var target = reverse ? reverseVal : end;
            return x => start + ( target - start ) * x;

        }

        /// <summary>
        /// Aborts each built-in name used by the To methods and AVWait, so their pending tasks
        /// complete with true; animations started under other names keep running.
        /// </summary>
        public void AVCancelAnimations() {

            AVAbortAnimation( "AVLayoutTo" );
            AVAbortAnimation( "AVTranslateTo" );
            AVAbortAnimation( "AVRotateTo" );
            AVAbortAnimation( "AVRotateYTo" );
            AVAbortAnimation( "AVRotateXTo" );
            AVAbortAnimation( "AVScaleTo" );
            AVAbortAnimation( "AVFadeTo" );
            AVAbortAnimation( "AVWait" );
            AVAbortAnimation( "AVSizeTo" );

        }//AVCancelAnimations

        /// <summary>
        /// Times a delay with an animation whose step does nothing, so the delay can be aborted and
        /// shows up in AVAnimationIsRunning like any other animation.
        /// </summary>
        public Task<bool> AVWait( uint length = 250 ) {

            var tcs = new TaskCompletionSource<bool>();
            Action<double> step = f => { };
            var animation = new AVAnimation( step, 0, 1 );

            AVAnimate( "AVWait",
                      animation,
                      length: length,
                      finished: ( f, a ) => tcs.SetResult( a ) );

            return tcs.Task;

        }//AVWait

        /// <summary>
        /// Fades from the opacity the view has at the time of the call; the returned task completes
        /// with true if the fade is aborted and false if it runs to the end.
        /// </summary>
        public Task<bool> AVFadeTo( double opacity, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            if ( easing == null )
                easing = Xamarin.Forms.Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            // The step holds the view only weakly, so a running animation does not keep a
            // discarded view alive; once the view is collected the step does nothing.
            var weakView = new WeakReference<VisualElement>( (VisualElement)View );
            Action<double> step = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.Opacity = f; };
            // Easing goes to the AVAnimation here, and AVAnimate itself runs with its linear
            // default.
            var animation = new AVAnimation( step, View.Opacity, opacity, easing );

            AVAnimate( "AVFadeTo", animation, length: length, finished: ( f, a ) => tcs.SetResult( a ) );
            return tcs.Task;

        }//AVFadeTo

        public Task<bool> AVLayoutTo( Rectangle bounds, uint length = 250, Easing easing = null ) {

            if ( easing == null )
                easing = Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            // The start bounds are captured once, when the call is made, so later layout changes
            // during the animation do not shift the path.
            Rectangle start = View.Bounds;
            // Each edge is interpolated separately, for example X from 0 to 100 at progress 0.5
            // gives 50.
            Func<double, Rectangle> computeBounds = progress => new Rectangle( start.X + ( bounds.X - start.X ) * progress,
                                                  start.Y + ( bounds.Y - start.Y ) * progress,
                                                  start.Width + ( bounds.Width - start.Width ) * progress,
                                                  start.Height + ( bounds.Height - start.Height ) * progress );

            var weakView = new WeakReference<VisualElement>( (VisualElement)View );

            Action<double> step = f => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.Layout( computeBounds( f ) ); };
            var animation = new AVAnimation( step, 0, 1, easing );

            AVAnimate( "AVLayoutTo", animation, length: length, finished: ( f, a ) => tcs.SetResult( a ) );
            return tcs.Task;

        }//AVLayoutTo

        /// <summary>
        /// The target is the current rotation plus the delta, for example 30 plus 15 animates to
        /// 45.
        /// </summary>
        public Task<bool> AVRelRotateTo( double drotation, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            return AVRotateTo( View.Rotation + drotation, length, easing );

        }//AVRelRotateTo

        /// <summary>
        /// Adds the delta to the current scale, so 1.0 plus 0.5 animates to 1.5.
        /// </summary>
        public Task<bool> AVRelScaleTo( double dscale, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            return AVScaleTo( View.Scale + dscale, length, easing );

        }//AVRelScaleTo

        /// <summary>
        /// Each of the rotate and scale methods below uses the same pattern as AVFadeTo, starting
        /// from the property's current value.
        /// </summary>
        public Task<bool> AVRotateTo( double rotation, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            if ( easing == null )
                easing = Xamarin.Forms.Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            var weakView = new WeakReference<VisualElement>( (VisualElement) View );

            Action<double> step = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.Rotation = f; };
            var animation = new AVAnimation( step, View.Rotation, rotation, easing );

            AVAnimate( "AVRotateTo", animation, length: length, finished: ( f, a ) => tcs.SetResult( a ) );

            return tcs.Task;

        }//AVRotateTo

        public Task<bool> AVRotateXTo( double rotation, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            if ( easing == null )
                easing = Xamarin.Forms.Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            var weakView = new WeakReference<VisualElement>( (VisualElement)View );

            Action<double> step = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.RotationX = f; };
            var animation = new AVAnimation( step, View.RotationX, rotation, easing );

            AVAnimate( "AVRotateXTo", animation, length: length, finished: ( f, a ) => tcs.SetResult( a ) );

            return tcs.Task;

        }//AVRotateXTo

        public Task<bool> AVRotateYTo( double rotation, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            if ( easing == null )
                easing = Xamarin.Forms.Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            var weakView = new WeakReference<VisualElement>( (VisualElement)View );

            Action<double> step = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.RotationY = f; };
            var animation = new AVAnimation( step, View.RotationY, rotation, easing );

            AVAnimate( "AVRotateYTo", animation, length: length, finished: ( f, a ) => tcs.SetResult( a ) );

            return tcs.Task;

        }//AVRotateYTo

        public Task<bool> AVScaleTo( double scale, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            if ( easing == null )
                easing = Xamarin.Forms.Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            var weakView = new WeakReference<VisualElement>( (VisualElement)View );

            Action<double> step = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.Scale = f; };
            var animation = new AVAnimation( step, View.Scale, scale, easing );

            AVAnimate( "AVScaleTo", animation, length: length, finished: ( f, a ) => tcs.SetResult( a ) );

            return tcs.Task;

        }//AVScaleTo

        /// <summary>
        /// Moves both translations from their current values to x and y together, under one
        /// animation name and one task.
        /// </summary>
        public Task<bool> AVTranslateTo( double x, double y, uint length = 250, Xamarin.Forms.Easing easing = null ) {

            easing = easing ?? Easing.Linear;

            var tcs = new TaskCompletionSource<bool>();

            var weakView = new WeakReference<VisualElement>( (VisualElement)View );

            Action<double> stepX = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.TranslationX = f; };
            Action<double> stepY = ( double f ) => { VisualElement view; if ( weakView.TryGetTarget( out view ) ) view.TranslationY = f; };

            // Each child covers the full 0 to 1 progress range, so X and Y move in step.
            var animation = new AVAnimation {

                 { 0, 1, new AVAnimation( stepX, View.TranslationX, x ) },
                 { 0, 1, new AVAnimation( stepY, View.TranslationY, y ) }

            };

            // Unlike the other To methods, the easing is passed to AVAnimate here, so it is
            // applied once to the shared progress.
            AVAnimate( "AVTranslateTo", animation, length: length, easing: easing, finished: ( f, a ) => tcs.SetResult( a ) );

            return tcs.Task;

        }//AVTranslateTo

        //--------------------------------------------------------------------------
        //
        // Enable Sequences
        //
        //--------------------------------------------------------------------------

        public async Task AnimFadeTo( double opacity, uint length = 1000, uint delay = 0 ) {
            
            // The optional delay is an AVWait, so AVCancelAnimations also cuts it short.
            if ( delay > 0 )
                await Wait( delay );

            await AVFadeTo( opacity, length, Easing.SinOut );

        }//AnimFadeTo

        public async Task FlyInFromBottom( uint length = 1000, uint delay = 0 ) {

            // A parent height of -1 means the parent has no measured size yet, and 320 is used in
            // its place.
            var destY = parentView.Height == -1 ? 320 : parentView.Height;

            // Offsets the view so it starts just below the parent, for example parent height 600
            // and View.Y 100 give TranslationY 500; animating back to 0 slides it up into place.
            View.TranslationY = destY - View.Y;

            if ( delay > 0 )
                await Wait( delay );

            await AVTranslateTo( 0, 0, length, Easing.SinOut );

        }//FlyInFromBottom

        public async Task FlyInFromRight( uint length = 1000, uint delay = 0 ) {

            // Same as the bottom case but horizontal: the view starts offset to the parent's right
            // edge.
            var distance = parentView.Width == -1 ? 320 : parentView.Width;

            View.TranslationX = distance - View.X;

            if ( delay > 0 )
                await Wait( delay );

            await AVTranslateTo( 0, 0, length, Easing.SinOut );

        }//FlyInFromRight

        public async Task FlyInFromLeft( uint length = 1000, uint delay = 0 ) {

            // Shifts the view left by its own X plus its width, for example X 20 and width 100
            // give -120, which puts its right edge at the parent's left edge.
            var distance = 0.0 - ( View.X + View.Width );
            View.TranslationX = distance;

            if ( delay > 0 )
                await Wait( delay );

            await AVTranslateTo( 0, 0, length, Easing.SinOut );

        }//FlyInFromLeft

        public async Task Wait( uint length ) {

            await AVWait( length );

        }//Wait

        /// <summary>
        /// Fades, shrinks to 0.2 and tilts at the same time for one second, then detaches the view
        /// once all three tasks are done.
        /// </summary>
        public async Task FadeAndRemoveView() {

            uint length = 1000;

            var fadeTask = AnimFadeTo( 0, length );
            // The scale and rotate use the built-in ViewExtensions rather than the AV tweeners, so
            // AVCancelAnimations does not stop them.
            var shrinkTask = ViewExtensions.ScaleTo( View, 0.2, length, Xamarin.Forms.Easing.SinIn );
            // Random.Next excludes its upper bound, so the tilt is a whole number of degrees from
            // -5 to 4.
            var rotateTask = ViewExtensions.RotateTo( View, random.Next( -5, 5 ), length, Xamarin.Forms.Easing.SinIn );

            await Task.WhenAll( fadeTask, shrinkTask, rotateTask );

            this.RemoveFromParent();

        }


    }


}
