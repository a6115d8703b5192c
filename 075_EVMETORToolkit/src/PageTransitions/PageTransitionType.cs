/*
 * Lists the 31 page transition kinds as a plain enum, numbered from 0 in declaration order.
 */
namespace EVMETOR.Toolkit.PageTransitions
{
    public enum PageTransitionType
    {
        /// <summary>
        /// Fade is 0, so an unset value of this type reads as Fade.
        /// </summary>
        Fade,
        Slide,
        SlideAndFade,
        Grow,
        GrowAndFade,
        Flip,
        FlipAndFade,
        Spin,
        SpinAndFade,
        StarTransition,
        RotateTransition,
        VerticalWipeTransition,
        PageTransition,
        RollTransition,
        DiamondsTransition,
        VerticalBlindsTransition,
        HorizontalWipeTransition,
        FadeAndBlurTransition,
        ExplosionTransition,
        CheckerboardTransition,
        TranslateTransition,
        RotateWipeTransition,
        MeltTransition,
        DiagonalWipeTransition,
        FlipTransition,
        DotsTransition,
        FadeAndGrowTransition,
        DoubleRotateWipeTransition,
        DoorTransition,
        HorizontalBlindsTransition,
        /// <summary>
        /// FadeTransition is 30 and distinct from Fade; adding a member above it would renumber it.
        /// </summary>
        FadeTransition
    }
}
