/*
 * Draws a looping 720 by 720 animation of three white rings that grow from the centre and fade
 * out, staggered a quarter of the timeline apart, over a 4 second timeline. The outer class is the
 * entry point: each TryCreateAnimatedVisual call builds a fresh Light_AnimatedVisual and starts
 * its animations. That inner class builds its Composition objects lazily, each factory caching its
 * result in a field, so the constructor's call to Root() pulls in the whole tree. CreateAnimations
 * must run after construction, because it dereferences those fields directly. All keyframe
 * animations hang off one paused AnimationController whose Progress follows the root visual's
 * "Progress" property, so a host drives the whole timeline by setting that one scalar.
 */
namespace AnimatedVisuals
{
    /// <summary>
    /// Exposes a fixed 240 frame, 60 fps timeline with no markers and no settable properties, and
    /// creates a new visual tree for each caller rather than sharing one.
    /// </summary>
    public sealed class SearchDevice_Light : global::Microsoft.UI.Xaml.Controls.IAnimatedVisualSource, global::Microsoft.UI.Xaml.Controls.IAnimatedVisualSource2
    {
        /// <summary>
        /// 40,000,000 ticks of 100 ns each is 4 seconds, matching 240 frames at 60 fps.
        /// </summary>
        internal const long c_durationTicks = 40000000L; // 4s
        /// <summary>
        /// Convenience overload that drops the diagnostics output and returns whatever the
        /// two-argument overload builds.
        /// </summary>
        public global::Microsoft.UI.Xaml.Controls.IAnimatedVisual TryCreateAnimatedVisual(global::Microsoft.UI.Composition.Compositor compositor)
        {
            object ignoredDiagnostics;
            return TryCreateAnimatedVisual(compositor, out ignoredDiagnostics);
        }

        /// <summary>
        /// Always sets diagnostics to null and, in the code shown, never returns null. Construction
        /// builds the object graph, and CreateAnimations then attaches every animation before the
        /// visual is handed back, so callers receive an already animated tree.
        /// </summary>
        public global::Microsoft.UI.Xaml.Controls.IAnimatedVisual TryCreateAnimatedVisual(global::Microsoft.UI.Composition.Compositor compositor, out object diagnostics)
        {
            diagnostics = null;
            var result = new Light_AnimatedVisual(compositor);
            result.CreateAnimations();
            return result;
        }

        // Properties of this AnimatedVisualSource
        public double FrameCount => 240;
        public double Framerate => 60;
        public global::System.TimeSpan Duration => global::System.TimeSpan.FromTicks(c_durationTicks);  // 240 frames, at 60.0 fps
        /// <summary>
        /// Maps a frame index onto the 0 to 1 progress range the controller uses; for example,
        /// frame 120 gives 0.5 and frame 60 gives 0.25. Values outside 0 to 240 are not clamped.
        /// </summary>
        public double FrameToProgress(double frameNumber) => frameNumber / 240;
        /// <summary>
        /// Returns a new, empty dictionary on every read, so there are no named points on the
        /// timeline to seek to.
        /// </summary>
        public global::System.Collections.Generic.IReadOnlyDictionary<string, double> Markers => new global::System.Collections.Generic.Dictionary<string, double>() { };

        // AnimatedVisualSource has no settable properties
        public void SetColorProperty(string propertyName, global::Windows.UI.Color value) { }
        public void SetScalarProperty(string propertyName, double value) { }

        /// <summary>
        /// Owns every Composition object for one instance of the animation. The root visual's
        /// "Progress" drives the controller, the controller drives the scale and Opacity0
        /// keyframes, and expression animations turn Opacity0 into gradient-stop alpha
        /// continuously.
        /// </summary>
        sealed class Light_AnimatedVisual : global::Microsoft.UI.Xaml.Controls.IAnimatedVisual, global::System.IDisposable, global::Microsoft.UI.Xaml.Controls.IAnimatedVisual2
        {
            const long c_durationTicks = 40000000L; // 4s
            /// <summary>
            /// Compositor that every factory method uses to create objects; it is set once in the
            /// constructor.
            /// </summary>
            readonly global::Microsoft.UI.Composition.Compositor _c;
            /// <summary>
            /// One expression animation object shared by every BindProperty call. Each call clears
            /// the previous parameters and replaces the expression before starting it on a new
            /// target.
            /// </summary>
            readonly global::Microsoft.UI.Composition.ExpressionAnimation _reusableExpressionAnimation;
            /// <summary>
            /// Created on first request and then shared by every keyframe animation, so one
            /// progress value positions all three rings together.
            /// </summary>
            global::Microsoft.UI.Composition.AnimationController _animationController_0;
            /// <summary>
            /// Twelve stops, two at offset 0.5 and two at offset 1 for each of the three brushes.
            /// Their colours start fully transparent and are then driven by the colour expressions
            /// in CreateAnimations.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_0p5_0;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_0p5_1;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_0p5_2;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_0p5_3;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_0p5_4;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_0p5_5;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_1_0;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_1_1;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_1_2;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_1_3;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_1_4;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _animatedGradientStop_1_5;
            /// <summary>
            /// These two offset-0 stops are transparent white and are never animated. Each is added
            /// to all three brushes, so the gradient always starts invisible at the ring's centre.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionColorGradientStop _gradientStop_0_TransparentWhite_0;
            global::Microsoft.UI.Composition.CompositionColorGradientStop _gradientStop_0_TransparentWhite_1;
            /// <summary>
            /// Each container holds one ring. Its Scale is switched between 0 and 1 to hide or show
            /// the whole ring at set points on the timeline.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionContainerShape _containerShape_0;
            global::Microsoft.UI.Composition.CompositionContainerShape _containerShape_1;
            global::Microsoft.UI.Composition.CompositionContainerShape _containerShape_2;
            global::Microsoft.UI.Composition.CompositionEllipseGeometry _ellipse_300;
            global::Microsoft.UI.Composition.CompositionRadialGradientBrush _radialGradientBrush_0;
            global::Microsoft.UI.Composition.CompositionRadialGradientBrush _radialGradientBrush_1;
            global::Microsoft.UI.Composition.CompositionRadialGradientBrush _radialGradientBrush_2;
            global::Microsoft.UI.Composition.CompositionSpriteShape _spriteShape_0;
            global::Microsoft.UI.Composition.CompositionSpriteShape _spriteShape_1;
            global::Microsoft.UI.Composition.CompositionSpriteShape _spriteShape_2;
            /// <summary>
            /// Root of the tree. Its "Progress" property is the single input that moves the
            /// timeline.
            /// </summary>
            global::Microsoft.UI.Composition.ContainerVisual _root;
            /// <summary>
            /// Shared easing for every growing and fading segment. Its control points lie on the
            /// diagonal, so the motion is close to linear.
            /// </summary>
            global::Microsoft.UI.Composition.CubicBezierEasingFunction _cubicBezierEasingFunction_0;
            global::Microsoft.UI.Composition.ExpressionAnimation _colorExpressionAnimation_0;
            global::Microsoft.UI.Composition.ExpressionAnimation _colorExpressionAnimation_1;
            global::Microsoft.UI.Composition.ExpressionAnimation _colorExpressionAnimation_2;
            global::Microsoft.UI.Composition.ExpressionAnimation _colorExpressionAnimation_3;
            global::Microsoft.UI.Composition.ExpressionAnimation _colorExpressionAnimation_4;
            global::Microsoft.UI.Composition.ExpressionAnimation _colorExpressionAnimation_5;
            /// <summary>
            /// The easing for segments that should keep the previous value until the segment's end
            /// and then jump.
            /// </summary>
            global::Microsoft.UI.Composition.StepEasingFunction _holdThenStepEasingFunction;
            /// <summary>
            /// The easing for segments that should jump right away and then hold the new value.
            /// </summary>
            global::Microsoft.UI.Composition.StepEasingFunction _stepThenHoldEasingFunction;

            /// <summary>
            /// Starts an expression animation on the target's property that reads another object
            /// through the named reference parameter. Clearing parameters first stops a reference
            /// left by an earlier binding from carrying over.
            /// </summary>
            void BindProperty(global::Microsoft.UI.Composition.CompositionObject target, string animatedPropertyName, string expression, string referenceParameterName, global::Microsoft.UI.Composition.CompositionObject referencedObject)
            {
                _reusableExpressionAnimation.ClearAllParameters();
                _reusableExpressionAnimation.Expression = expression;
                _reusableExpressionAnimation.SetReferenceParameter(referenceParameterName, referencedObject);
                target.StartAnimation(animatedPropertyName, _reusableExpressionAnimation);
            }

            /// <summary>
            /// Creates a 4 second scalar keyframe animation that is seeded with its first keyframe.
            /// Callers then add the remaining keyframes.
            /// </summary>
            global::Microsoft.UI.Composition.ScalarKeyFrameAnimation CreateScalarKeyFrameAnimation(float initialProgress, float initialValue, global::Microsoft.UI.Composition.CompositionEasingFunction initialEasingFunction)
            {
                var result = _c.CreateScalarKeyFrameAnimation();
                result.Duration = global::System.TimeSpan.FromTicks(40000000L);
                result.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return result;
            }

            /// <summary>
            /// The Vector2 counterpart of CreateScalarKeyFrameAnimation, used here for the Scale
            /// animations.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation CreateVector2KeyFrameAnimation(float initialProgress, global::System.Numerics.Vector2 initialValue, global::Microsoft.UI.Composition.CompositionEasingFunction initialEasingFunction)
            {
                var result = _c.CreateVector2KeyFrameAnimation();
                result.Duration = global::System.TimeSpan.FromTicks(40000000L);
                result.InsertKeyFrame(initialProgress, initialValue, initialEasingFunction);
                return result;
            }

            /// <summary>
            /// Builds the controller on first call and returns the same instance afterwards. It is
            /// paused so it does not advance on its own clock. Its Progress is bound to the root's
            /// "Progress" through the "_" parameter, so setting the root property to 0.5 positions
            /// every controlled animation halfway through the 4 seconds.
            /// </summary>
            global::Microsoft.UI.Composition.AnimationController AnimationController_0()
            {
                if (_animationController_0 is not null)
                {
                    return _animationController_0;
                }
                var result = _animationController_0 = _c.CreateAnimationController();
                // The controller is paused before it is bound, so its position comes only from the
                // bound expression.
                result.Pause();
                BindProperty(_animationController_0, "Progress", "_.Progress", "_", _root);
                return result;
            }

            /// <summary>
            /// Cached factory; all the stop factories below follow the same pattern, so each stop
            /// object exists at most once even though brushes and expressions ask for it
            /// repeatedly.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_0p5_0()
            {
                if (_animatedGradientStop_0p5_0 is not null)
                {
                    return _animatedGradientStop_0p5_0;
                }
                // The colour here is only a starting value, since CreateAnimations replaces it
                // with an expression based on Opacity0.
                return _animatedGradientStop_0p5_0 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_0p5_1()
            {
                if (_animatedGradientStop_0p5_1 is not null)
                {
                    return _animatedGradientStop_0p5_1;
                }
                return _animatedGradientStop_0p5_1 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_0p5_2()
            {
                if (_animatedGradientStop_0p5_2 is not null)
                {
                    return _animatedGradientStop_0p5_2;
                }
                return _animatedGradientStop_0p5_2 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_0p5_3()
            {
                if (_animatedGradientStop_0p5_3 is not null)
                {
                    return _animatedGradientStop_0p5_3;
                }
                return _animatedGradientStop_0p5_3 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_0p5_4()
            {
                if (_animatedGradientStop_0p5_4 is not null)
                {
                    return _animatedGradientStop_0p5_4;
                }
                return _animatedGradientStop_0p5_4 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_0p5_5()
            {
                if (_animatedGradientStop_0p5_5 is not null)
                {
                    return _animatedGradientStop_0p5_5;
                }
                return _animatedGradientStop_0p5_5 = _c.CreateColorGradientStop(0.5f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_1_0()
            {
                if (_animatedGradientStop_1_0 is not null)
                {
                    return _animatedGradientStop_1_0;
                }
                return _animatedGradientStop_1_0 = _c.CreateColorGradientStop(1.0f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_1_1()
            {
                if (_animatedGradientStop_1_1 is not null)
                {
                    return _animatedGradientStop_1_1;
                }
                return _animatedGradientStop_1_1 = _c.CreateColorGradientStop(1.0f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_1_2()
            {
                if (_animatedGradientStop_1_2 is not null)
                {
                    return _animatedGradientStop_1_2;
                }
                return _animatedGradientStop_1_2 = _c.CreateColorGradientStop(1.0f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_1_3()
            {
                if (_animatedGradientStop_1_3 is not null)
                {
                    return _animatedGradientStop_1_3;
                }
                return _animatedGradientStop_1_3 = _c.CreateColorGradientStop(1.0f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_1_4()
            {
                if (_animatedGradientStop_1_4 is not null)
                {
                    return _animatedGradientStop_1_4;
                }
                return _animatedGradientStop_1_4 = _c.CreateColorGradientStop(1.0f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop AnimatedGradientStop_1_5()
            {
                if (_animatedGradientStop_1_5 is not null)
                {
                    return _animatedGradientStop_1_5;
                }
                return _animatedGradientStop_1_5 = _c.CreateColorGradientStop(1.0f, global::Windows.UI.Color.FromArgb(0, 0, 0, 0));
            }

            /// <summary>
            /// Cached opacity-free stop. It is shared by all three brushes, so changing it affects
            /// every ring.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionColorGradientStop GradientStop_0_TransparentWhite_0()
            {
                if (_gradientStop_0_TransparentWhite_0 is not null)
                {
                    return _gradientStop_0_TransparentWhite_0;
                }
                return _gradientStop_0_TransparentWhite_0 = _c.CreateColorGradientStop(0.0f, global::Windows.UI.Color.FromArgb(0, 255, 255, 255));
            }

            global::Microsoft.UI.Composition.CompositionColorGradientStop GradientStop_0_TransparentWhite_1()
            {
                if (_gradientStop_0_TransparentWhite_1 is not null)
                {
                    return _gradientStop_0_TransparentWhite_1;
                }
                return _gradientStop_0_TransparentWhite_1 = _c.CreateColorGradientStop(0.0f, global::Windows.UI.Color.FromArgb(0, 255, 255, 255));
            }

            /// <summary>
            /// Container for the first ring. Unlike the other two, it starts at its default scale
            /// and is therefore visible at progress 0.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionContainerShape ContainerShape_0()
            {
                if (_containerShape_0 is not null)
                {
                    return _containerShape_0;
                }
                var result = _containerShape_0 = _c.CreateContainerShape();
                result.Shapes.Add(SpriteShape_0());
                return result;
            }

            global::Microsoft.UI.Composition.CompositionContainerShape ContainerShape_1()
            {
                if (_containerShape_1 is not null)
                {
                    return _containerShape_1;
                }
                var result = _containerShape_1 = _c.CreateContainerShape();
                // Scale 0 keeps this ring hidden until its visibility animation switches it on at
                // progress 0.25.
                result.Scale = new global::System.Numerics.Vector2(0F, 0F);
                result.Shapes.Add(SpriteShape_1());
                return result;
            }

            global::Microsoft.UI.Composition.CompositionContainerShape ContainerShape_2()
            {
                if (_containerShape_2 is not null)
                {
                    return _containerShape_2;
                }
                var result = _containerShape_2 = _c.CreateContainerShape();
                // Hidden at first as well; ShapeVisibilityAnimation_2 switches it on at progress
                // 0.5.
                result.Scale = new global::System.Numerics.Vector2(0F, 0F);
                result.Shapes.Add(SpriteShape_2());
                return result;
            }

            /// <summary>
            /// One ellipse geometry with radius 300 is shared by all three sprite shapes. Each
            /// ring's size therefore comes only from its sprite's Scale animation.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionEllipseGeometry Ellipse_300()
            {
                if (_ellipse_300 is not null)
                {
                    return _ellipse_300;
                }
                var result = _ellipse_300 = _c.CreateEllipseGeometry();
                result.Radius = new global::System.Numerics.Vector2(300F, 300F);
                return result;
            }

            /// <summary>
            /// Brush for the first ring. The custom "Opacity0" property, starting at 255, is what
            /// the colour expressions read and what Opacity0ScalarAnimation_255_to_0_0 animates.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionRadialGradientBrush RadialGradientBrush_0()
            {
                if (_radialGradientBrush_0 is not null)
                {
                    return _radialGradientBrush_0;
                }
                var result = _radialGradientBrush_0 = _c.CreateRadialGradientBrush();
                result.Properties.InsertScalar("Opacity0", 255F);
                global::Microsoft.UI.Composition.CompositionColorGradientStopCollection colorStops = result.ColorStops;
                // Six stops in total. Two transparent ones at 0, two whose alpha is about half of
                // Opacity0 at 0.5, and two with the full Opacity0 alpha at 1, so the ring gets
                // more opaque towards its edge.
                colorStops.Add(GradientStop_0_TransparentWhite_0());
                colorStops.Add(GradientStop_0_TransparentWhite_1());
                colorStops.Add(AnimatedGradientStop_0p5_0());
                colorStops.Add(AnimatedGradientStop_0p5_1());
                colorStops.Add(AnimatedGradientStop_1_0());
                colorStops.Add(AnimatedGradientStop_1_1());
                // Absolute mapping means the gradient centre and radius are in shape units, not
                // fractions of the shape's bounds.
                result.MappingMode = global::Microsoft.UI.Composition.CompositionMappingMode.Absolute;
                result.EllipseCenter = new global::System.Numerics.Vector2(0F, 0F);
                // The radius is larger than the ellipse's 300, so if both share a centre, the edge
                // sits at about 300/473.75 ≈ 0.63 of the gradient, between the 0.5 and 1 stops.
                result.EllipseRadius = new global::System.Numerics.Vector2(473.75F, 473.75F);
                return result;
            }

            /// <summary>
            /// Same layout as the first brush, but with its own Opacity0 property and animated
            /// stops so the second ring can fade on its own schedule.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionRadialGradientBrush RadialGradientBrush_1()
            {
                if (_radialGradientBrush_1 is not null)
                {
                    return _radialGradientBrush_1;
                }
                var result = _radialGradientBrush_1 = _c.CreateRadialGradientBrush();
                result.Properties.InsertScalar("Opacity0", 255F);
                global::Microsoft.UI.Composition.CompositionColorGradientStopCollection colorStops = result.ColorStops;
                colorStops.Add(GradientStop_0_TransparentWhite_0());
                colorStops.Add(GradientStop_0_TransparentWhite_1());
                colorStops.Add(AnimatedGradientStop_0p5_2());
                colorStops.Add(AnimatedGradientStop_0p5_3());
                colorStops.Add(AnimatedGradientStop_1_2());
                colorStops.Add(AnimatedGradientStop_1_3());
                result.MappingMode = global::Microsoft.UI.Composition.CompositionMappingMode.Absolute;
                result.EllipseCenter = new global::System.Numerics.Vector2(0F, 0F);
                result.EllipseRadius = new global::System.Numerics.Vector2(473.75F, 473.75F);
                return result;
            }

            /// <summary>
            /// Brush for the third ring, built the same way around its own set of animated stops.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionRadialGradientBrush RadialGradientBrush_2()
            {
                if (_radialGradientBrush_2 is not null)
                {
                    return _radialGradientBrush_2;
                }
                var result = _radialGradientBrush_2 = _c.CreateRadialGradientBrush();
                result.Properties.InsertScalar("Opacity0", 255F);
                global::Microsoft.UI.Composition.CompositionColorGradientStopCollection colorStops = result.ColorStops;
                colorStops.Add(GradientStop_0_TransparentWhite_0());
                colorStops.Add(GradientStop_0_TransparentWhite_1());
                colorStops.Add(AnimatedGradientStop_0p5_4());
                colorStops.Add(AnimatedGradientStop_0p5_5());
                colorStops.Add(AnimatedGradientStop_1_4());
                colorStops.Add(AnimatedGradientStop_1_5());
                result.MappingMode = global::Microsoft.UI.Composition.CompositionMappingMode.Absolute;
                result.EllipseCenter = new global::System.Numerics.Vector2(0F, 0F);
                result.EllipseRadius = new global::System.Numerics.Vector2(473.75F, 473.75F);
                return result;
            }

            /// <summary>
            /// The ellipse is centred on its local origin, so Scale grows it about its own centre.
            /// Offset then moves that centre to the middle of the 720 by 720 visual.
            /// </summary>
            global::Microsoft.UI.Composition.CompositionSpriteShape SpriteShape_0()
            {
                if (_spriteShape_0 is not null)
                {
                    return _spriteShape_0;
                }
                var result = _spriteShape_0 = _c.CreateSpriteShape(Ellipse_300());
                // An offset of 360 is half of 720. At the peak scale of 1.12 the radius becomes
                // 336, which still fits inside the 360 half-width.
                result.Offset = new global::System.Numerics.Vector2(360F, 360F);
                result.FillBrush = RadialGradientBrush_0();
                return result;
            }

            global::Microsoft.UI.Composition.CompositionSpriteShape SpriteShape_1()
            {
                if (_spriteShape_1 is not null)
                {
                    return _spriteShape_1;
                }
                var result = _spriteShape_1 = _c.CreateSpriteShape(Ellipse_300());
                result.Offset = new global::System.Numerics.Vector2(360F, 360F);
                result.FillBrush = RadialGradientBrush_1();
                return result;
            }

            global::Microsoft.UI.Composition.CompositionSpriteShape SpriteShape_2()
            {
                if (_spriteShape_2 is not null)
                {
                    return _spriteShape_2;
                }
                var result = _spriteShape_2 = _c.CreateSpriteShape(Ellipse_300());
                result.Offset = new global::System.Numerics.Vector2(360F, 360F);
                result.FillBrush = RadialGradientBrush_2();
                return result;
            }

            /// <summary>
            /// Builds the tree once. The root gets its "Progress" property, and ShapeVisual_0 pulls
            /// in the containers, sprites, brushes, stops and geometry through their cached
            /// factories.
            /// </summary>
            global::Microsoft.UI.Composition.ContainerVisual Root()
            {
                if (_root is not null)
                {
                    return _root;
                }
                var result = _root = _c.CreateContainerVisual();
                // Must exist before AnimationController_0 is bound, because the controller's
                // expression reads "_.Progress" from this property set.
                result.Properties.InsertScalar("Progress", 0F);
                result.Children.InsertAtTop(ShapeVisual_0());
                return result;
            }

            /// <summary>
            /// Cached so every keyframe that eases in or out shares one easing object.
            /// </summary>
            global::Microsoft.UI.Composition.CubicBezierEasingFunction CubicBezierEasingFunction_0()
            {
                if (_cubicBezierEasingFunction_0 is not null)
                {
                    return _cubicBezierEasingFunction_0;
                }
                return _cubicBezierEasingFunction_0 = _c.CreateCubicBezierEasingFunction(new global::System.Numerics.Vector2(0.167F, 0.167F), new global::System.Numerics.Vector2(0.833F, 0.833F));
            }

            /// <summary>
            /// Produces white with alpha 0.4980392 × Opacity0; for example, Opacity0 of 255 gives
            /// about 127 and Opacity0 of 0 gives 0. This expression is for the first brush's two
            /// 0.5 stops.
            /// </summary>
            global::Microsoft.UI.Composition.ExpressionAnimation ColorExpressionAnimation_0()
            {
                if (_colorExpressionAnimation_0 is not null)
                {
                    return _colorExpressionAnimation_0;
                }
                var result = _colorExpressionAnimation_0 = _c.CreateExpressionAnimation("ColorRGB(0.4980392*my.Opacity0,255,255,255)");
                result.SetReferenceParameter("my", RadialGradientBrush_0().Properties);
                return result;
            }

            /// <summary>
            /// Full-alpha counterpart for the first brush's two offset-1 stops; Opacity0 is used
            /// directly as alpha, so 255 is opaque and 0 is invisible.
            /// </summary>
            global::Microsoft.UI.Composition.ExpressionAnimation ColorExpressionAnimation_1()
            {
                if (_colorExpressionAnimation_1 is not null)
                {
                    return _colorExpressionAnimation_1;
                }
                var result = _colorExpressionAnimation_1 = _c.CreateExpressionAnimation("ColorRGB(my.Opacity0,255,255,255)");
                result.SetReferenceParameter("my", RadialGradientBrush_0().Properties);
                return result;
            }

            /// <summary>
            /// Half-alpha expression that reads the second brush's Opacity0.
            /// </summary>
            global::Microsoft.UI.Composition.ExpressionAnimation ColorExpressionAnimation_2()
            {
                if (_colorExpressionAnimation_2 is not null)
                {
                    return _colorExpressionAnimation_2;
                }
                var result = _colorExpressionAnimation_2 = _c.CreateExpressionAnimation("ColorRGB(0.4980392*my.Opacity0,255,255,255)");
                result.SetReferenceParameter("my", RadialGradientBrush_1().Properties);
                return result;
            }

            /// <summary>
            /// Full-alpha expression that reads the second brush's Opacity0.
            /// </summary>
            global::Microsoft.UI.Composition.ExpressionAnimation ColorExpressionAnimation_3()
            {
                if (_colorExpressionAnimation_3 is not null)
                {
                    return _colorExpressionAnimation_3;
                }
                var result = _colorExpressionAnimation_3 = _c.CreateExpressionAnimation("ColorRGB(my.Opacity0,255,255,255)");
                result.SetReferenceParameter("my", RadialGradientBrush_1().Properties);
                return result;
            }

            /// <summary>
            /// Half-alpha expression that reads the third brush's Opacity0.
            /// </summary>
            global::Microsoft.UI.Composition.ExpressionAnimation ColorExpressionAnimation_4()
            {
                if (_colorExpressionAnimation_4 is not null)
                {
                    return _colorExpressionAnimation_4;
                }
                var result = _colorExpressionAnimation_4 = _c.CreateExpressionAnimation("ColorRGB(0.4980392*my.Opacity0,255,255,255)");
                result.SetReferenceParameter("my", RadialGradientBrush_2().Properties);
                return result;
            }

            /// <summary>
            /// Full-alpha expression that reads the third brush's Opacity0.
            /// </summary>
            global::Microsoft.UI.Composition.ExpressionAnimation ColorExpressionAnimation_5()
            {
                if (_colorExpressionAnimation_5 is not null)
                {
                    return _colorExpressionAnimation_5;
                }
                var result = _colorExpressionAnimation_5 = _c.CreateExpressionAnimation("ColorRGB(my.Opacity0,255,255,255)");
                result.SetReferenceParameter("my", RadialGradientBrush_2().Properties);
                return result;
            }

            /// <summary>
            /// The first ring fades over the first half of the timeline. Opacity0 goes from 255 at
            /// progress 0 to 0 just before 0.5 on the near-linear curve, then holds 0. At progress
            /// 0.25 it is near 127, so the offset-1 stops have alpha near 127 and the 0.5 stops
            /// near 63.
            /// </summary>
            global::Microsoft.UI.Composition.ScalarKeyFrameAnimation Opacity0ScalarAnimation_255_to_0_0()
            {
                var result = CreateScalarKeyFrameAnimation(0F, 255F, HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.49999583F, 0F, CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Holds 255 until 0.25, then fades to 0 by just before 0.75, a quarter-timeline lag
            /// behind the first ring.
            /// </summary>
            global::Microsoft.UI.Composition.ScalarKeyFrameAnimation Opacity0ScalarAnimation_255_to_0_1()
            {
                var result = CreateScalarKeyFrameAnimation(0F, 255F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.25F, 255F, HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.7499958F, 0F, CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Holds 255 until 0.5, then fades to 0 by just before the end of the timeline.
            /// </summary>
            global::Microsoft.UI.Composition.ScalarKeyFrameAnimation Opacity0ScalarAnimation_255_to_0_2()
            {
                var result = CreateScalarKeyFrameAnimation(0F, 255F, StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5F, 255F, HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.9999958F, 0F, CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Not cached, because only Root calls it. The three containers are added in order, so
            /// later rings draw on top of earlier ones.
            /// </summary>
            global::Microsoft.UI.Composition.ShapeVisual ShapeVisual_0()
            {
                var result = _c.CreateShapeVisual();
                result.Size = new global::System.Numerics.Vector2(720F, 720F);
                global::Microsoft.UI.Composition.CompositionShapeCollection shapes = result.Shapes;
                shapes.Add(ContainerShape_0());
                shapes.Add(ContainerShape_1());
                shapes.Add(ContainerShape_2());
                return result;
            }

            /// <summary>
            /// With one step and a final step of a single frame, a segment eased by this function
            /// keeps the previous keyframe's value until the segment ends.
            /// </summary>
            global::Microsoft.UI.Composition.StepEasingFunction HoldThenStepEasingFunction()
            {
                if (_holdThenStepEasingFunction is not null)
                {
                    return _holdThenStepEasingFunction;
                }
                var result = _holdThenStepEasingFunction = _c.CreateStepEasingFunction();
                result.IsFinalStepSingleFrame = true;
                return result;
            }

            /// <summary>
            /// With an initial step of a single frame, the segment reaches the new value almost at
            /// once and holds it.
            /// </summary>
            global::Microsoft.UI.Composition.StepEasingFunction StepThenHoldEasingFunction()
            {
                if (_stepThenHoldEasingFunction is not null)
                {
                    return _stepThenHoldEasingFunction;
                }
                var result = _stepThenHoldEasingFunction = _c.CreateStepEasingFunction();
                result.IsInitialStepSingleFrame = true;
                return result;
            }

            /// <summary>
            /// The first ring grows from 0 to 1.12 over progress 0 to just before 0.5 and then
            /// stays at 1.12 after that keyframe, while its fade finishes at the same moment.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation ScaleVector2Animation_0()
            {
                var result = CreateVector2KeyFrameAnimation(0F, new global::System.Numerics.Vector2(0F, 0F), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.49999583F, new global::System.Numerics.Vector2(1.12F, 1.12F), CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Stays at 0 until 0.25, then grows to 1.12 by just before 0.75, in step with
            /// Opacity0ScalarAnimation_255_to_0_1.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation ScaleVector2Animation_1()
            {
                var result = CreateVector2KeyFrameAnimation(0F, new global::System.Numerics.Vector2(0F, 0F), StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.25F, new global::System.Numerics.Vector2(0F, 0F), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.7499958F, new global::System.Numerics.Vector2(1.12F, 1.12F), CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Stays at 0 until 0.5, then grows to 1.12 by just before 1, in step with
            /// Opacity0ScalarAnimation_255_to_0_2.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation ScaleVector2Animation_2()
            {
                var result = CreateVector2KeyFrameAnimation(0F, new global::System.Numerics.Vector2(0F, 0F), StepThenHoldEasingFunction());
                result.InsertKeyFrame(0.5F, new global::System.Numerics.Vector2(0F, 0F), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.9999958F, new global::System.Numerics.Vector2(1.12F, 1.12F), CubicBezierEasingFunction_0());
                return result;
            }

            /// <summary>
            /// Shows the first container from the start. Because of the hold-then-step easing, it
            /// stays at 1 until progress 0.75 and then hides it by dropping its scale to 0.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation ShapeVisibilityAnimation_0()
            {
                var result = CreateVector2KeyFrameAnimation(0F, new global::System.Numerics.Vector2(1F, 1F), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.75F, new global::System.Numerics.Vector2(0F, 0F), HoldThenStepEasingFunction());
                return result;
            }

            /// <summary>
            /// Hides the second container until progress 0.25, then switches it to full scale for
            /// the rest of the timeline.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation ShapeVisibilityAnimation_1()
            {
                var result = CreateVector2KeyFrameAnimation(0F, new global::System.Numerics.Vector2(0F, 0F), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.25F, new global::System.Numerics.Vector2(1F, 1F), HoldThenStepEasingFunction());
                return result;
            }

            /// <summary>
            /// Hides the third container until progress 0.5, then switches it on for the rest of
            /// the timeline.
            /// </summary>
            global::Microsoft.UI.Composition.Vector2KeyFrameAnimation ShapeVisibilityAnimation_2()
            {
                var result = CreateVector2KeyFrameAnimation(0F, new global::System.Numerics.Vector2(0F, 0F), HoldThenStepEasingFunction());
                result.InsertKeyFrame(0.5F, new global::System.Numerics.Vector2(1F, 1F), HoldThenStepEasingFunction());
                return result;
            }

            // Construct the Visual tree.
            internal Light_AnimatedVisual(global::Microsoft.UI.Composition.Compositor compositor)
            {
                // Assigned first because every factory, including the one that builds the shared
                // expression animation, creates objects through it.
                _c = compositor;
                // Has to be created before Root(), because building the root does not bind
                // anything, but the controller bound later in CreateAnimations uses this object
                // through BindProperty.
                _reusableExpressionAnimation = compositor.CreateExpressionAnimation();
                // Keep the object graph in a field because the objects are needed for the lifetime of the Visual.
                Root();
            }

            /// <summary>
            /// Returns the cached root. It is never null after construction, because the
            /// constructor calls Root().
            /// </summary>
            public global::Microsoft.UI.Composition.Visual RootVisual => _root;
            public global::System.TimeSpan Duration => global::System.TimeSpan.FromTicks(40000000L);
            /// <summary>
            /// Matches the ShapeVisual size, and the Offset of 360 centres each ring within it.
            /// </summary>
            public global::System.Numerics.Vector2 Size => new global::System.Numerics.Vector2(720, 720);

            /// <summary>
            /// Disposes only the root visual; the other cached objects are not released
            /// individually here.
            /// </summary>
            void global::System.IDisposable.Dispose()
            {
                _root?.Dispose();
            }

            /// <summary>
            /// Depends on the constructor having filled every field it dereferences. Colour stops
            /// get expression animations that run all the time; scale and Opacity0 keyframes go
            /// through AnimationController_0, so they only move when the root's Progress changes.
            /// Calling it twice creates and starts new keyframe animations again.
            /// </summary>
            public void CreateAnimations()
            {
                // Both stops at one offset share the same expression object, so the duplicated
                // stops always carry identical colours.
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
                // All three visibility animations go to one controller, so the rings appear in
                // step with their growth animations.
                _containerShape_0.StartAnimation("Scale", ShapeVisibilityAnimation_0(), AnimationController_0());
                _containerShape_1.StartAnimation("Scale", ShapeVisibilityAnimation_1(), AnimationController_0());
                _containerShape_2.StartAnimation("Scale", ShapeVisibilityAnimation_2(), AnimationController_0());
                // Each brush's Opacity0 is animated on its own property set, and the colour
                // expressions of that brush read it back through the "my" parameter.
                _radialGradientBrush_0.Properties.StartAnimation("Opacity0", Opacity0ScalarAnimation_255_to_0_0(), AnimationController_0());
                _radialGradientBrush_1.Properties.StartAnimation("Opacity0", Opacity0ScalarAnimation_255_to_0_1(), AnimationController_0());
                _radialGradientBrush_2.Properties.StartAnimation("Opacity0", Opacity0ScalarAnimation_255_to_0_2(), AnimationController_0());
                // Sprite Scale grows each ring, while container Scale only shows or hides it, so
                // the two multiply.
                _spriteShape_0.StartAnimation("Scale", ScaleVector2Animation_0(), AnimationController_0());
                _spriteShape_1.StartAnimation("Scale", ScaleVector2Animation_1(), AnimationController_0());
                _spriteShape_2.StartAnimation("Scale", ScaleVector2Animation_2(), AnimationController_0());
            }

            /// <summary>
            /// Stops every animation that CreateAnimations started, using the same property names.
            /// Properties are left at whatever values they held when their animations stopped.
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
