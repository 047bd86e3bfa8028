namespace NorneRix.Framework {

    public partial class AnimatedView<T> {

        /// <summary>
        /// Takes the view off the layout it was added to.
        /// </summary>
        public void RemoveFromParent() {

            parentView.Children.Remove( View );

        }

    }

}
