/*
 * Builds a 720 by 720 composition tree of three concentric rings and animates them over a
 * 4-second, 240-frame timeline at 60 frames per second. SearchDevice_Dark creates a new
 * Dark_AnimatedVisual for each compositor. That visual's constructor builds the whole tree through
 * Root(), and CreateAnimations must then run, because it reads the fields that construction fills.
 * Every keyframe animation is attached to one paused AnimationController whose Progress follows a
 * scalar Progress property on the root visual, so setting that property scrubs all rings together.
 * The rings start one second apart: each grows from scale zero to 1.12 along a linear curve and
 * fades its gradient alpha to zero, giving a staggered pulse.
 */
using System;
using System.Collections.Generic;
using Microsoft.UI.Composition;
using Microsoft.UI.Xaml.Controls;
using Windows.UI;

namespace AnimatedVisuals
{
    /// <summary>
    /// Reports the timing and creates visuals. It keeps no state of its own, so each
    /// TryCreateAnimatedVisual call yields an independent tree for the given compositor.
    /// </summary>
    public sealed class SearchDevice_Dark : IAnimatedVisualSource, IAnimatedVisualSource2
    {
        /// <summary>
        /// Four seconds in 100-nanosecond ticks: 40,000,000 / 10,000,000 = 4, which equals
        /// FrameCount 240 divided by Framerate 60.
        /// </summary>
        internal const long c_durationTicks = 40000000;

        /// <summary>
        /// Delegates to the two-argument overload and drops the diagnostics value it sets.
        /// </summary>
        public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor)
        {
            object diagnostics = null;
            return TryCreateAnimatedVisual(compositor, out diagnostics);
        }

        /// <summary>
        /// Construction alone builds the tree. CreateAnimations must follow before returning,
        /// because it starts animations on fields the constructor has just set. Diagnostics is
        /// always null here.
        /// </summary>
        public IAnimatedVisual TryCreateAnimatedVisual(Compositor compositor, out object diagnostics)
        {
            diagnostics = null;

            var result = new Dark_AnimatedVisual(compositor);
            result.CreateAnimations();
            return result;
        }

        /// <summary>
        /// 240 frames at 60 per second gives the same 4 seconds as Duration.
        /// </summary>
        public double FrameCount => 240;

        public double Framerate => 60;

        public TimeSpan Duration => TimeSpan.FromTicks(c_durationTicks);

        /// <summary>
        /// Maps a frame number to the root's 0..1 progress scale; for example, frame 60 gives 0.25
        /// and frame 180 gives 0.75. Input outside 0..240 is not clamped, so frame 480 gives 2.
        /// </summary>
        public double FrameToProgress(double frameNumber)
        {
            return frameNumber / 240;
        }

        /// <summary>
        /// A new empty dictionary is built on each read.
        /// </summary>
        public IReadOnlyDictionary<string, double> Markers => new Dictionary<string, double> { };

        public void SetColorProperty(string propertyName, Color value)
        {
        }

        public void SetScalarProperty(string propertyName, double value)
        {
        }

        /// <summary>
        /// Holds the composition tree and its animations for one compositor. Each caching builder
        /// creates its object once, stores it in the matching field and returns the stored instance
        /// on later calls. Objects reached from several places, such as the ellipse geometry or the
        /// transparent gradient stops, therefore exist once and are shared.
        /// </summary>
        sealed class Dark_AnimatedVisual : IAnimatedVisual, IDisposable, IAnimatedVisual2
        {
            /// <summary>
            /// Same 4 seconds as the outer constant. Every keyframe animation gets this duration,
            /// so keyframe offsets line up with root Progress.
            /// </summary>
            const long c_durationTicks = 40000000;
            readonly Compositor _c;
            /// <summary>
            /// Single expression animation reused by BindProperty for each binding it makes.
            /// </summary>
            readonly ExpressionAnimation _reusableExpressionAnimation;
            AnimationController _animationController_0;
            /// <summary>
            /// Stops whose Color is driven by expression animations. The 0p5 ones sit at offset 0.5
            /// and the 1 ones at offset 1, with two per brush at each offset.
            /// </summary>
            CompositionColorGradientStop _animatedGradientStop_0p5_0;
            CompositionColorGradientStop _animatedGradientStop_0p5_1;
            CompositionColorGradientStop _animatedGradientStop_0p5_2;
            CompositionColorGradientStop _animatedGradientStop_0p5_3;
            CompositionColorGradientStop _animatedGradientStop_0p5_4;
            CompositionColorGradientStop _animatedGradientStop_0p5_5;
            CompositionColorGradientStop _animatedGradientStop_1_0;
            CompositionColorGradientStop _animatedGradientStop_1_1;
            CompositionColorGradientStop _animatedGradientStop_1_2;
            CompositionColorGradientStop _animatedGradientStop_1_3;
            CompositionColorGradientStop _animatedGradientStop_1_4;
            CompositionColorGradientStop _animatedGradientStop_1_5;
            /// <summary>
            /// Fully transparent white stops at offset 0; both are added to all three brushes.
            /// </summary>
            CompositionColorGradientStop _gradientStop_0_TransparentWhite_0;
            CompositionColorGradientStop _gradientStop_0_TransparentWhite_1;
            CompositionContainerShape _containerShape_0;
            CompositionContainerShape _containerShape_1;
            CompositionContainerShape _containerShape_2;
            CompositionEllipseGeometry _ellipse_300;
            CompositionRadialGradientBrush _radialGradientBrush_0;
            CompositionRadialGradientBrush _radialGradientBrush_1;
            CompositionRadialGradientBrush _radialGradientBrush_2;
            CompositionSpriteShape _spriteShape_0;
            CompositionSpriteShape _spriteShape_1;
            CompositionSpriteShape _spriteShape_2;
            /// <summary>
            /// The public members RootVisual and Dispose work through this field.
            /// </summary>
            ContainerVisual _root;
            CubicBezierEasingFunction _cubicBezierEasingFunction_0;
            ExpressionAnimation _colorExpressionAnimation_0;
            ExpressionAnimation _colorExpressionAnimation_1;
            ExpressionAnimation _colorExpressionAnimation_2;
            ExpressionAnimation _colorExpressionAnimation_3;
            ExpressionAnimation _colorExpressionAnimation_4;
            ExpressionAnimation _colorExpressionAnimation_5;
            /// <summary>
            /// Step easings that hold a value and then jump; they differ only in which step is
            /// shown for a single frame.
            /// </summary>
            StepEasingFunction _holdThenStepEasingFunction;
            StepEasingFunction _stepThenHoldEasingFunction;

            /// <summary>
            /// Points one property of target at an expression that reads referencedObject through
            /// referenceParameterName. Parameters are cleared first so that a reference left by an
            /// earlier binding is not carried into this one.
            /// </summary>
            private void BindProperty(CompositionObject target, string animatedPropertyName, string expression, string referenceParameterName, CompositionObject referencedObject)
            {
                _reusableExpressionAnimation.ClearAllParameters();
                _reusableExpressionAnimation.Expression = expression;
                _reusableExpressionAnimation.SetReferenceParameter(referenceParameterName, referencedObject);
                target.StartAnimation(animatedPropertyName, _reusableExpressionAnimation);
            }

            /// <summary>
            /// Creates a scalar keyframe animation with the shared 4-second duration and its first
            /// keyframe; callers append the rest. The easing passed with a keyframe shapes the
            /// segment that ends at that keyframe.
            /// </summary>
            ScalarKeyFrameAnimation CreateScalarKeyFrameAnimation(float initialProgress, float initialValue, CompositionEasingFunction initialEasingFunction)
            {
                var animation = _c.CreateScalarKeyFrameAnimation();
                animation.Duration = TimeSpan.FromTicks(c_durationTicks);
                animation.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return animation;
            }

            /// <summary>
            /// Vector2 counterpart of CreateScalarKeyFrameAnimation, used for the Scale animations.
            /// </summary>
            Vector2KeyFrameAnimation CreateVector2KeyFrameAnimation(float initialProgress, System.Numerics.Vector2 initialValue, CompositionEasingFunction initialEasingFunction)
            {
                var animation = _c.CreateVector2KeyFrameAnimation();
                animation.Duration = TimeSpan.FromTicks(c_durationTicks);
                animation.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return animation;
            }

            /// <summary>
            /// Creates, on first use, the one controller that every keyframe animation in
            /// CreateAnimations is attached to. Its Progress tracks the root's Progress through an
            /// expression. Setting root Progress to 0.5 therefore puts each animation 2 seconds
            /// into its 4-second run.
            /// </summary>
            AnimationController AnimationController_0()
            {
                if (_animationController_0 != null)
                {
                    return _animationController_0;
                }

                var result = _animationController_0 = _c.CreateAnimationController();
                // Paused so the controller does not advance on its own; the binding below is what
                // moves it.
                result.Pause();
                BindProperty(_animationController_0, "Progress", "_.Progress", "_", _root);
                return result;
            }

            // ColorGradientStops.
            CompositionColorGradientStop AnimatedGradientStop_0p5_0()
            {
                // Created fully transparent. CreateAnimations puts an expression on Color based on
                // the brush's Opacity0, so this value shows only until that runs.
                return _animatedGradientStop_0p5_0 ?? (_animatedGradientStop_0p5_0 = _c.CreateColorGradientStop(0.5f, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_0p5_1()
            {
                return _animatedGradientStop_0p5_1 ?? (_animatedGradientStop_0p5_1 = _c.CreateColorGradientStop(0.5f, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_0p5_2()
            {
                return _animatedGradientStop_0p5_2 ?? (_animatedGradientStop_0p5_2 = _c.CreateColorGradientStop(0.5f, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_0p5_3()
            {
                return _animatedGradientStop_0p5_3 ?? (_animatedGradientStop_0p5_3 = _c.CreateColorGradientStop(0.5f, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_0p5_4()
            {
                return _animatedGradientStop_0p5_4 ?? (_animatedGradientStop_0p5_4 = _c.CreateColorGradientStop(0.5f, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_0p5_5()
            {
                return _animatedGradientStop_0p5_5 ?? (_animatedGradientStop_0p5_5 = _c.CreateColorGradientStop(0.5f, Color.FromArgb(0, 0, 0, 0)));
            }

            /// <summary>
            /// Stops at offset 1 use the stronger alpha expression: about 38 at full Opacity0,
            /// against about 19 for the 0.5 stops.
            /// </summary>
            CompositionColorGradientStop AnimatedGradientStop_1_0()
            {
                return _animatedGradientStop_1_0 ?? (_animatedGradientStop_1_0 = _c.CreateColorGradientStop(1, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_1_1()
            {
                return _animatedGradientStop_1_1 ?? (_animatedGradientStop_1_1 = _c.CreateColorGradientStop(1, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_1_2()
            {
                return _animatedGradientStop_1_2 ?? (_animatedGradientStop_1_2 = _c.CreateColorGradientStop(1, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_1_3()
            {
                return _animatedGradientStop_1_3 ?? (_animatedGradientStop_1_3 = _c.CreateColorGradientStop(1, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_1_4()
            {
                return _animatedGradientStop_1_4 ?? (_animatedGradientStop_1_4 = _c.CreateColorGradientStop(1, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop AnimatedGradientStop_1_5()
            {
                return _animatedGradientStop_1_5 ?? (_animatedGradientStop_1_5 = _c.CreateColorGradientStop(1, Color.FromArgb(0, 0, 0, 0)));
            }

            CompositionColorGradientStop GradientStop_0_TransparentWhite_0()
            {
                // Alpha 0 at offset 0 keeps the center of each ring clear, so the fill grows more
                // visible from the center outward.
                return _gradientStop_0_TransparentWhite_0 ?? (_gradientStop_0_TransparentWhite_0 = _c.CreateColorGradientStop(0, Color.FromArgb(0, 255, 255, 255)));
            }

            CompositionColorGradientStop GradientStop_0_TransparentWhite_1()
            {
                return _gradientStop_0_TransparentWhite_1 ?? (_gradientStop_0_TransparentWhite_1 = _c.CreateColorGradientStop(0, Color.FromArgb(0, 255, 255, 255)));
            }

            // Shapes.
            CompositionContainerShape ContainerShape_0()
            {
                // Container for the first ring. It keeps its default scale of 1 because that ring
                // is shown from progress 0.
                if (_containerShape_0 != null)
                {
                    return _containerShape_0;
                }

                var result = _containerShape_0 = _c.CreateContainerShape();
                result.Shapes.Add(SpriteShape_0());
                return result;
            }

            CompositionContainerShape ContainerShape_1()
            {
                if (_containerShape_1 != null)
                {
                    return _containerShape_1;
                }

                var result = _containerShape_1 = _c.CreateContainerShape();
                // Scale 0 hides this ring until ShapeVisibilityAnimation_1 switches it to 1 at
                // progress 0.25. Starting at 0 matches that animation's first keyframe.
                result.Scale = new System.Numerics.Vector2(0, 0);
                result.Shapes.Add(SpriteShape_1());
                return result;
            }

            CompositionContainerShape ContainerShape_2()
            {
                if (_containerShape_2 != null)
                {
                    return _containerShape_2;
                }

                var result = _containerShape_2 = _c.CreateContainerShape();
                // Hidden the same way until ShapeVisibilityAnimation_2 switches it on at progress
                // 0.5.
                result.Scale = new System.Numerics.Vector2(0, 0);
                result.Shapes.Add(SpriteShape_2());
                return result;
            }

            /// <summary>
            /// One geometry shared by all three sprites. It is centered on the origin, so each
            /// sprite's Offset of (360, 360) puts the circle in the middle of the 720 by 720
            /// visual. Radius 300 leaves 60 units of margin, and at the top scale of 1.12 the
            /// radius is 336, still inside.
            /// </summary>
            CompositionEllipseGeometry Ellipse_300()
            {
                if (_ellipse_300 != null)
                {
                    return _ellipse_300;
                }

                var result = _ellipse_300 = _c.CreateEllipseGeometry();
                result.Radius = new System.Numerics.Vector2(300, 300);
                return result;
            }

            // Brushes.
            CompositionRadialGradientBrush RadialGradientBrush_0()
            {
                // Absolute mapping with center (0,0) puts the gradient center at the ellipse
                // center in the shape's coordinates. The gradient radius 473.75 exceeds the
                // ellipse radius 300, so the rim sits at about 300 / 473.75 = 0.63 of the
                // gradient. The offset-1 stops therefore fall outside the drawn circle, and the
                // rim color is a blend of the 0.5 and 1 stops. Opacity0 starts at 255 so the color
                // expressions have a value before its animation starts.
                if (_radialGradientBrush_0 != null)
                {
                    return _radialGradientBrush_0;
                }

                var result = _radialGradientBrush_0 = _c.CreateRadialGradientBrush();
                result.Properties.InsertScalar("Opacity0", 255);
                result.ColorStops.Add(GradientStop_0_TransparentWhite_0());
                result.ColorStops.Add(GradientStop_0_TransparentWhite_1());
                result.ColorStops.Add(AnimatedGradientStop_0p5_0());
                result.ColorStops.Add(AnimatedGradientStop_0p5_1());
                result.ColorStops.Add(AnimatedGradientStop_1_0());
                result.ColorStops.Add(AnimatedGradientStop_1_1());
                result.MappingMode = CompositionMappingMode.Absolute;
                result.EllipseCenter = new System.Numerics.Vector2(0, 0);
                result.EllipseRadius = new System.Numerics.Vector2(473.75f, 473.75f);
                return result;
            }

            /// <summary>
            /// Same layout as RadialGradientBrush_0, but with its own animated stops and its own
            /// Opacity0, so the second ring fades on its own schedule.
            /// </summary>
            CompositionRadialGradientBrush RadialGradientBrush_1()
            {
                if (_radialGradientBrush_1 != null)
                {
                    return _radialGradientBrush_1;
                }

                var result = _radialGradientBrush_1 = _c.CreateRadialGradientBrush();
                result.Properties.InsertScalar("Opacity0", 255);
                result.ColorStops.Add(GradientStop_0_TransparentWhite_0());
                result.ColorStops.Add(GradientStop_0_TransparentWhite_1());
                result.ColorStops.Add(AnimatedGradientStop_0p5_2());
                result.ColorStops.Add(AnimatedGradientStop_0p5_3());
                result.ColorStops.Add(AnimatedGradientStop_1_2());
                result.ColorStops.Add(AnimatedGradientStop_1_3());
                result.MappingMode = CompositionMappingMode.Absolute;
                result.EllipseCenter = new System.Numerics.Vector2(0, 0);
                result.EllipseRadius = new System.Numerics.Vector2(473.75f, 473.75f);
                return result;
            }

            /// <summary>
            /// Third ring's brush, laid out like the other two with its own stops and Opacity0.
            /// </summary>
            CompositionRadialGradientBrush RadialGradientBrush_2()
            {
                if (_radialGradientBrush_2 != null)
                {
                    return _radialGradientBrush_2;
                }

                var result = _radialGradientBrush_2 = _c.CreateRadialGradientBrush();
                result.Properties.InsertScalar("Opacity0", 255);
                result.ColorStops.Add(GradientStop_0_TransparentWhite_0());
                result.ColorStops.Add(GradientStop_0_TransparentWhite_1());
                result.ColorStops.Add(AnimatedGradientStop_0p5_4());
                result.ColorStops.Add(AnimatedGradientStop_0p5_5());
                result.ColorStops.Add(AnimatedGradientStop_1_4());
                result.ColorStops.Add(AnimatedGradientStop_1_5());
                result.MappingMode = CompositionMappingMode.Absolute;
                result.EllipseCenter = new System.Numerics.Vector2(0, 0);
                result.EllipseRadius = new System.Numerics.Vector2(473.75f, 473.75f);
                return result;
            }

            /// <summary>
            /// The sprites share the ellipse but each has its own brush. The sprite's Scale gives
            /// the growth, while the parent container's Scale acts as an on/off switch.
            /// </summary>
            CompositionSpriteShape SpriteShape_0()
            {
                if (_spriteShape_0 != null)
                {
                    return _spriteShape_0;
                }

                var result = _spriteShape_0 = _c.CreateSpriteShape(Ellipse_300());
                result.Offset = new System.Numerics.Vector2(360, 360);
                result.FillBrush = RadialGradientBrush_0();
                return result;
            }

            CompositionSpriteShape SpriteShape_1()
            {
                if (_spriteShape_1 != null)
                {
                    return _spriteShape_1;
                }

                var result = _spriteShape_1 = _c.CreateSpriteShape(Ellipse_300());
                result.Offset = new System.Numerics.Vector2(360, 360);
                result.FillBrush = RadialGradientBrush_1();
                return result;
            }

            CompositionSpriteShape SpriteShape_2()
            {
                if (_spriteShape_2 != null)
                {
                    return _spriteShape_2;
                }

                var result = _spriteShape_2 = _c.CreateSpriteShape(Ellipse_300());
                result.Offset = new System.Numerics.Vector2(360, 360);
                result.FillBrush = RadialGradientBrush_2();
                return result;
            }

            // Visuals.
            ContainerVisual Root()
            {
                // Builds the whole tree on the first call. The Progress property inserted here is
                // the single playback input: AnimationController_0 binds to it, and 0 to 1 spans
                // the 4-second timeline.
                if (_root != null)
                {
                    return _root;
                }

                var result = _root = _c.CreateContainerVisual();
                result.Properties.InsertScalar("Progress", 0);
                result.Children.InsertAtTop(ShapeVisual_0());
                return result;
            }

            // Animations.
            CubicBezierEasingFunction CubicBezierEasingFunction_0()
            {
                // Both control points lie on the diagonal, so the output equals the input and
                // every segment using this curve changes linearly.
                return _cubicBezierEasingFunction_0 ?? (_cubicBezierEasingFunction_0 = _c.CreateCubicBezierEasingFunction(new System.Numerics.Vector2(0.167f, 0.167f), new System.Numerics.Vector2(0.833f, 0.833f)));
            }

            /// <summary>
            /// Color for the first brush's offset-0.5 stops. Alpha is 0.07450981 times Opacity0 and
            /// the color channels stay white. Alpha is therefore about 19 at Opacity0 255 and
            /// reaches 0 once Opacity0 has faded to 0.
            /// </summary>
            ExpressionAnimation ColorExpressionAnimation_0()
            {
                if (_colorExpressionAnimation_0 != null)
                {
                    return _colorExpressionAnimation_0;
                }

                var result = _colorExpressionAnimation_0 = _c.CreateExpressionAnimation("ColorRGB(0.07450981*my.Opacity0,255,255,255)");
                ((CompositionAnimation)result).SetReferenceParameter("my", RadialGradientBrush_0().Properties);
                return result;
            }

            /// <summary>
            /// Offset-1 counterpart with twice the factor, giving alpha about 38 at full Opacity0.
            /// </summary>
            ExpressionAnimation ColorExpressionAnimation_1()
            {
                if (_colorExpressionAnimation_1 != null)
                {
                    return _colorExpressionAnimation_1;
                }

                var result = _colorExpressionAnimation_1 = _c.CreateExpressionAnimation("ColorRGB(0.1490196*my.Opacity0,255,255,255)");
                ((CompositionAnimation)result).SetReferenceParameter("my", RadialGradientBrush_0().Properties);
                return result;
            }

            /// <summary>
            /// Same expressions as 0 and 1, but reading the second brush's Opacity0, so its stops
            /// fade on that brush's schedule.
            /// </summary>
            ExpressionAnimation ColorExpressionAnimation_2()
            {
                if (_colorExpressionAnimation_2 != null)
                {
                    return _colorExpressionAnimation_2;
                }

                var result = _colorExpressionAnimation_2 = _c.CreateExpressionAnimation("ColorRGB(0.07450981*my.Opacity0,255,255,255)");
                ((CompositionAnimation)result).SetReferenceParameter("my", RadialGradientBrush_1().Properties);
                return result;
            }

            ExpressionAnimation ColorExpressionAnimation_3()
            {
                if (_colorExpressionAnimation_3 != null)
                {
                    return _colorExpressionAnimation_3;
                }

                var result = _colorExpressionAnimation_3 = _c.CreateExpressionAnimation("ColorRGB(0.1490196*my.Opacity0,255,255,255)");
                ((CompositionAnimation)result).SetReferenceParameter("my", RadialGradientBrush_1().Properties);
                return result;
            }

            /// <summary>
            /// Same pair of expressions again, bound to the third brush's Opacity0.
            /// </summary>
            ExpressionAnimation ColorExpressionAnimation_4()
            {
                if (_colorExpressionAnimation_4 != null)
                {
                    return _colorExpressionAnimation_4;
                }

                var result = _colorExpressionAnimation_4 = _c.CreateExpressionAnimation("ColorRGB(0.07450981*my.Opacity0,255,255,255)");
                ((CompositionAnimation)result).SetReferenceParameter("my", RadialGradientBrush_2().Properties);
                return result;
            }

            ExpressionAnimation ColorExpressionAnimation_5()
            {
                if (_colorExpressionAnimation_5 != null)
                {
                    return _colorExpressionAnimation_5;
                }

                var result = _colorExpressionAnimation_5 = _c.CreateExpressionAnimation("ColorRGB(0.1490196*my.Opacity0,255,255,255)");
                ((CompositionAnimation)result).SetReferenceParameter("my", RadialGradientBrush_2().Properties);
                return result;
            }

            /// <summary>
            /// Fade for the first ring: 255 holds until progress 0.25 (1 second), falls linearly to
            /// 0 by about 0.5 (2 seconds), then stays at 0.
            /// </summary>
            ScalarKeyFrameAnimation Opacity0ScalarAnimation_255_to_0_0()
            {
                var result = CreateScalarKeyFrameAnimation(0, 255, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.25f, 255, HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.49999583f, 0, CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Second ring's fade, shifted by 0.25: 255 holds until 0.5, then falls to 0 by about
            /// 0.75.
            /// </summary>
            ScalarKeyFrameAnimation Opacity0ScalarAnimation_255_to_0_1()
            {
                var result = CreateScalarKeyFrameAnimation(0, 255, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5f, 255, HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.7499958f, 0, CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Third ring's fade: 255 holds until 0.75, then reaches 0 just before progress 1, the
            /// end of the 4 seconds.
            /// </summary>
            ScalarKeyFrameAnimation Opacity0ScalarAnimation_255_to_0_2()
            {
                var result = CreateScalarKeyFrameAnimation(0, 255, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.75f, 255, HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.9999958f, 0, CubicBezierEasingFunction_0());
                return result;
            }

            // Shape visuals.
            ShapeVisual ShapeVisual_0()
            {
                // Not cached, but called only from Root, which builds the tree once. Containers
                // are added in ring order, and the size matches the Size property of 720 by 720.
                var result = _c.CreateShapeVisual();
                result.Size = new System.Numerics.Vector2(720, 720);
                var shapes_0 = result.Shapes;
                shapes_0.Add(ContainerShape_0());
                shapes_0.Add(ContainerShape_1());
                shapes_0.Add(ContainerShape_2());
                return result;
            }

            // Animations.
            StepEasingFunction HoldThenStepEasingFunction()
            {
                // With a single step and IsFinalStepSingleFrame, a segment keeps the previous
                // keyframe's value and jumps to the new one at the keyframe itself, so the value
                // holds and then switches.
                if (_holdThenStepEasingFunction != null)
                {
                    return _holdThenStepEasingFunction;
                }

                var result = _holdThenStepEasingFunction = _c.CreateStepEasingFunction();
                result.IsFinalStepSingleFrame = true;
                return result;
            }

            /// <summary>
            /// Mirror of HoldThenStepEasingFunction using IsInitialStepSingleFrame, so the jump
            /// happens at the start of the segment. It is used only on keyframes at progress 0.
            /// </summary>
            StepEasingFunction StepThenHoldEasingFunction()
            {
                if (_stepThenHoldEasingFunction != null)
                {
                    return _stepThenHoldEasingFunction;
                }

                var result = _stepThenHoldEasingFunction = _c.CreateStepEasingFunction();
                result.IsInitialStepSingleFrame = true;
                return result;
            }

            /// <summary>
            /// First ring grows from 0 at progress 0 to 1.12 by about 0.5 along the linear curve.
            /// It then stays at 1.12 until its container hides it at 0.75.
            /// </summary>
            Vector2KeyFrameAnimation ScaleVector2Animation_0()
            {
                var result = CreateVector2KeyFrameAnimation(0, new System.Numerics.Vector2(0, 0), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.49999583f, new System.Numerics.Vector2(1.12f, 1.12f), CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Second ring: stays at 0 until 0.25, then grows to 1.12 by about 0.75.
            /// </summary>
            Vector2KeyFrameAnimation ScaleVector2Animation_1()
            {
                var result = CreateVector2KeyFrameAnimation(0, new System.Numerics.Vector2(0, 0), StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.25f, new System.Numerics.Vector2(0, 0), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.7499958f, new System.Numerics.Vector2(1.12f, 1.12f), CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Third ring: stays at 0 until 0.5, then grows to 1.12 just before progress 1.
            /// </summary>
            Vector2KeyFrameAnimation ScaleVector2Animation_2()
            {
                var result = CreateVector2KeyFrameAnimation(0, new System.Numerics.Vector2(0, 0), StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5f, new System.Numerics.Vector2(0, 0), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.9999958f, new System.Numerics.Vector2(1.12f, 1.12f), CubicBezierEasingFunction_0());
                return result;
            }
            /// <summary>
            /// Container scale used as an on/off switch. The first ring shows at 1 until progress
            /// 0.75 (3 seconds), then drops to 0, after its fade ended at about 0.5.
            /// </summary>
            Vector2KeyFrameAnimation ShapeVisibilityAnimation_0()
            {
                var result = CreateVector2KeyFrameAnimation(0, new System.Numerics.Vector2(1, 1), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.75f, new System.Numerics.Vector2(0, 0), HoldThenStepEasingFunction());
                return result;
            }

            /// <summary>
            /// Second ring switches on at 0.25, when its growth begins.
            /// </summary>
            Vector2KeyFrameAnimation ShapeVisibilityAnimation_1()
            {
                var result = CreateVector2KeyFrameAnimation(0, new System.Numerics.Vector2(0, 0), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.25f, new System.Numerics.Vector2(1, 1), HoldThenStepEasingFunction());
                return result;
            }

            /// <summary>
            /// Third ring switches on at 0.5, when its growth begins.
            /// </summary>
            Vector2KeyFrameAnimation ShapeVisibilityAnimation_2()
            {
                var result = CreateVector2KeyFrameAnimation(0, new System.Numerics.Vector2(0, 0), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.5f, new System.Numerics.Vector2(1, 1), HoldThenStepEasingFunction());
                return result;
            }

            // Constructor.
            internal Dark_AnimatedVisual(Compositor compositor)
            {
                _c = compositor;
                _reusableExpressionAnimation = compositor.CreateExpressionAnimation();
                // Builds the full tree now. CreateAnimations and DestroyAnimations read the fields
                // directly rather than calling the builders, so every field they touch must
                // already be set.
                Root();
            }

            /// <summary>
            /// Non-null after construction, since the constructor calls Root().
            /// </summary>
            public Visual RootVisual => _root;

            public TimeSpan Duration => TimeSpan.FromTicks(c_durationTicks);

            /// <summary>
            /// Matches the size given to the ShapeVisual in ShapeVisual_0.
            /// </summary>
            public System.Numerics.Vector2 Size => new System.Numerics.Vector2(720, 720);

            /// <summary>
            /// Disposes the root visual only; the other stored composition objects are not disposed
            /// here.
            /// </summary>
            void IDisposable.Dispose() => _root?.Dispose();

            /// <summary>
            /// The color expressions on the stops run without a controller and follow each brush's
            /// Opacity0. Every keyframe animation shares AnimationController_0, so root Progress
            /// moves them together. Two stops at the same offset on one brush share one expression
            /// animation.
            /// </summary>
            public void CreateAnimations()
            {
                _animatedGradientStop_0p5_0.StartAnimation("Color", ColorExpressionAnimation_0());
                _animatedGradientStop_0p5_1.StartAnimation("Color", ColorExpressionAnimation_0());
                _animatedGradientStop_0p5_2.StartAnimation("Color", ColorExpressionAnimation_2());
                _animatedGradientStop_0p5_3.StartAnimation("Color", ColorExpressionAnimation_2());
                _animatedGradientStop_0p5_4.StartAnimation("Color", ColorExpressionAnimation_4());
                _animatedGradientStop_0p5_5.StartAnimation("Color", ColorExpressionAnimation_4());
                _animatedGradientStop_1_0.StartAnimation("Color", ColorExpressionAnimation_1());
                _animatedGradientStop_1_1.StartAnimation("Color", ColorExpressionAnimation_1());
                _animatedGradientStop_1_2.StartAnimation("Color", ColorExpressionAnimation_3());
                _animatedGradientStop_1_3.StartAnimation("Color", ColorExpressionAnimation_3());
                _animatedGradientStop_1_4.StartAnimation("Color", ColorExpressionAnimation_5());
                _animatedGradientStop_1_5.StartAnimation("Color", ColorExpressionAnimation_5());
                _containerShape_0.StartAnimation("Scale", ShapeVisibilityAnimation_0(), AnimationController_0());
                _containerShape_1.StartAnimation("Scale", ShapeVisibilityAnimation_1(), AnimationController_0());
                _containerShape_2.StartAnimation("Scale", ShapeVisibilityAnimation_2(), AnimationController_0());
                _radialGradientBrush_0.Properties.StartAnimation("Opacity0", Opacity0ScalarAnimation_255_to_0_0(), AnimationController_0());
                _radialGradientBrush_1.Properties.StartAnimation("Opacity0", Opacity0ScalarAnimation_255_to_0_1(), AnimationController_0());
                _radialGradientBrush_2.Properties.StartAnimation("Opacity0", Opacity0ScalarAnimation_255_to_0_2(), AnimationController_0());
                _spriteShape_0.StartAnimation("Scale", ScaleVector2Animation_0(), AnimationController_0());
                _spriteShape_1.StartAnimation("Scale", ScaleVector2Animation_1(), AnimationController_0());
                _spriteShape_2.StartAnimation("Scale", ScaleVector2Animation_2(), AnimationController_0());
            }

            /// <summary>
            /// Stops each animation CreateAnimations started, property by property. The tree stays
            /// built, so CreateAnimations can be called again afterwards.
            /// </summary>
            public void DestroyAnimations()
            {
                _animatedGradientStop_0p5_0.StopAnimation("Color");
                _animatedGradientStop_0p5_1.StopAnimation("Color");
                _animatedGradientStop_0p5_2.StopAnimation("Color");
                _animatedGradientStop_0p5_3.StopAnimation("Color");
                _animatedGradientStop_0p5_4.StopAnimation("Color");
                _animatedGradientStop_0p5_5.StopAnimation("Color");
                _animatedGradientStop_1_0.StopAnimation("Color");
                _animatedGradientStop_1_1.StopAnimation("Color");
                _animatedGradientStop_1_2.StopAnimation("Color");
                _animatedGradientStop_1_3.StopAnimation("Color");
                _animatedGradientStop_1_4.StopAnimation("Color");
                _animatedGradientStop_1_5.StopAnimation("Color");
                _containerShape_0.StopAnimation("Scale");
                _containerShape_1.StopAnimation("Scale");
                _containerShape_2.StopAnimation("Scale");
                _radialGradientBrush_0.Properties.StopAnimation("Opacity0");
                _radialGradientBrush_1.Properties.StopAnimation("Opacity0");
                _radialGradientBrush_2.Properties.StopAnimation("Opacity0");
                _spriteShape_0.StopAnimation("Scale");
                _spriteShape_1.StopAnimation("Scale");
                _spriteShape_2.StopAnimation("Scale");
            }
        }
    }
}
