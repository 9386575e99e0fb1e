namespace ImporterInstaller
{
    using System;
    using System.Windows;
    using System.Windows.Media.Animation;

    /// <summary>
    /// This is an animation class to animate the details tab so that when it is collapsed the
    /// importer at index position x remains at the same position. If we just did a straight height
    /// animation then the rest of the details row would collapse towards the top of the importer.
    /// This class shrinks the size of the details row in LogicalUnits as graduated by GridUnitType.Star
    /// thus each of all the rows are shrunk in proportion to their currently defined heights and so the
    /// importer shrinks whilst remaining at index position x.
    /// </summary>
    internal class GridLengthAnimation : AnimationTimeline
    {
        public static readonly DependencyProperty FromProperty;

        public static readonly DependencyProperty ToProperty;

        private static EasingFunctionBase ease;

        /// <summary>
        /// Every instance shares one cubic ease-out, which starts fast and slows near the end.
        /// </summary>
        static GridLengthAnimation()
        {
            ease = new CubicEase();
            FromProperty = DependencyProperty.Register("From", typeof(GridLength), typeof(GridLengthAnimation));
            ToProperty = DependencyProperty.Register("To", typeof(GridLength), typeof(GridLengthAnimation));
            ease.EasingMode = EasingMode.EaseOut;
        }

        protected override Freezable CreateInstanceCore()
        {
            return new GridLengthAnimation();
        }

        public override Type TargetPropertyType
        {
            get
            {
                return typeof(GridLength);
            }
        }

        public GridLength From
        {
            get
            {
                return (GridLength)GetValue(FromProperty);
            }
            set
            {
                SetValue(FromProperty, value);
            }
        }

        public GridLength To
        {
            get
            {
                return (GridLength)GetValue(ToProperty);
            }
            set
            {
                SetValue(ToProperty, value);
            }
        }

        /// <summary>
        /// The value moves between From and To whichever is larger, and only the numbers are used.
        /// The unit comes from To alone, so From and To should use the same unit. Example: From 1*,
        /// To 0*, progress 0.5 gives an eased 0.875 and a height of (1 - 0.875) * 1 = 0.125*.
        /// </summary>
        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            double fromVal = From.Value;
            double toVal = To.Value;

            // When shrinking, the complement of the eased progress is used so the row still starts
            // at From and ends at To.
            if (fromVal > toVal)
            {
                return new GridLength((1 - ease.Ease(animationClock.CurrentProgress.Value)) * (fromVal - toVal) + toVal, To.IsStar ? GridUnitType.Star : GridUnitType.Pixel);
            }
            else
            {
                return new GridLength(ease.Ease(animationClock.CurrentProgress.Value) * (toVal - fromVal) + fromVal, To.IsStar ? GridUnitType.Star : GridUnitType.Pixel);
            }
        }
    }
}
