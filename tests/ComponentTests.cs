/*
 * Checks each component by driving Engine.Frame with chosen frame lengths and asserting on the
 * transforms, colours, renderer fields and callbacks it leaves behind. Components that need fields
 * before Awake are added through Add; the others are added directly and set up afterwards. Engine
 * keeps one static list of objects and coroutines that no test clears, so objects from earlier
 * tests keep receiving frames in later ones. The assembly attribute turns off parallel test runs,
 * so two tests never drive Engine.Frame at the same time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BasicScript;
using BasicScript.Component;
using Game.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    public class ComponentTests {
        /// <summary>
        /// Adds a component as the editor does: its fields are set before Awake.
        /// </summary>
        private static T Add<T>(GameObject gameObject, Action<T> setFields) where T : Component, new() {
            // Deactivated first so AddComponent skips Awake and setFields runs before it;
            // SetActive(true) then wakes the new component.
            gameObject.SetActive(false);
            T component = gameObject.AddComponent<T>();
            setFields(component);
            gameObject.SetActive(true);
            return component;
        }

        /// <summary>
        /// Every call advances all live objects, including those left over from other tests.
        /// </summary>
        private static void Frames(int count, float deltaTime) {
            for (int i = 0; i < count; i++) {
                Engine.Frame(deltaTime);
            }
        }

        private static AtlasData Atlas(params string[] names) {
            AtlasData atlas = new AtlasData();
            foreach (string name in names) {
                // A null name leaves a null slot in the atlas, so SpriteAssets can be tested with
                // a gap.
                Sprite sprite = name == null ? null : Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), Vector2.zero);
                if (sprite != null) {
                    sprite.name = name;
                }
                atlas.sprites.Add(sprite);
            }
            return atlas;
        }

        [Fact]
        public void ClientConfigPathsPutTheNameAfterTheRoot() {
            char separator = Path.DirectorySeparatorChar;
            // The expected paths join each root and the file name with the platform's separator.
            Assert.Equal(Application.streamingAssetsPath + separator + "a.txt", ClientConfig.GetPath("a.txt"));
            Assert.Equal(Application.persistentDataPath + separator + "a.txt", ClientConfig.GetPersistentPath("a.txt"));
        }

        [Fact]
        public void BlinkClosesAndReopensWithinEightSeconds() {
            Transform blink = new GameObject().AddComponent<BlinkObject>().transform;
            int frames = 0;
            // Stops at the first frame where the Y scale is at or below 0.1, or after 480 frames
            // (8 s at 60 per second).
            for (; frames < 480 && blink.localScale.y > 0.1f; frames++) {
                Engine.Frame(1f / 60f);
            }
            Assert.True(frames < 480, "no blink within 8 s");
            // 30 more frames are half a second, after which the blink is expected to be fully open
            // again.
            Frames(30, 1f / 60f);
            Assert.Equal(new Vector3(1f, 1f, 1f), blink.localScale);
        }

        [Fact]
        public void BreathFadesToMinAlphaAfterTheDelayAndBack() {
            GameObject spriteObject = new GameObject();
            SpriteRenderer sprite = spriteObject.AddComponent<SpriteRenderer>();
            Add<BreathObject>(spriteObject, breath => {
                breath.isRandom = false;
                breath.delayTime = 0.5f;
                breath.intervalTime = 10f;
                breath.minAlpha = 0.2f;
            });
            // Four frames of 0.1 s are 0.4 s, still inside the 0.5 s delay, so the alpha is
            // expected untouched.
            Frames(4, 0.1f);
            Assert.Equal(1f, sprite.color.a);
            float lowest = 1f;
            for (int i = 0; i < 16; i++) {
                Engine.Frame(0.1f);
                lowest = Math.Min(lowest, sprite.color.a);
            }
            // Over the next 1.6 s the lowest alpha must reach minAlpha to two decimals; ten more
            // frames later it is expected back at 1.
            Assert.Equal(0.2f, lowest, 2);
            Frames(10, 0.1f);
            Assert.Equal(1f, sprite.color.a);

            GameObject imageObject = new GameObject();
            Image image = imageObject.AddComponent<Image>();
            Add<BreathObject>(imageObject, breath => {
                breath.type = BreathObject.Type.UIImage;
                breath.isRandom = false;
                breath.intervalTime = 10f;
                breath.maxAlpha = 0.8f;
                breath.minAlpha = 0.2f;
            });
            // After 1 s with no delay set, the alpha is expected between minAlpha and 0.5; 1.5 s
            // later it is expected to rest exactly on maxAlpha, 0.8.
            Frames(10, 0.1f);
            Assert.InRange(image.color.a, 0.2f, 0.5f);
            Frames(15, 0.1f);
            Assert.Equal(0.8f, image.color.a);
        }

        [Fact]
        public void ButtonZoomsInAndOutOnlyAfterZoomIn() {
            ButtonObject button = new GameObject().AddComponent<ButtonObject>();
            // The starting scale of 0.5 differs from both InitParams sizes, so an unchanged scale
            // shows that ZoomOut did nothing before ZoomIn.
            button.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            button.InitParams(1.2f, 1.3f, 1f, 1f);
            button.ZoomOut();
            Frames(30, 1f / 60f);
            Assert.Equal(new Vector3(0.5f, 0.5f, 1f), button.transform.localScale);
            button.ZoomIn();
            Frames(30, 1f / 60f);
            // After ZoomIn the scale is expected at the first two InitParams values, and after
            // ZoomOut at the last two.
            Assert.Equal(new Vector3(1.2f, 1.3f, 1f), button.transform.localScale);
            button.ZoomOut();
            Frames(30, 1f / 60f);
            Assert.Equal(new Vector3(1f, 1f, 1f), button.transform.localScale);
        }

        [Fact]
        public void DragMovesTheTargetByThePointerInItsParentAndRaisesIt() {
            GameObject canvas = new GameObject();
            // The canvas offset of (100, 50) must not show up in the result, because only the
            // pointer's movement is applied.
            canvas.AddComponent<RectTransform>().localPosition = new Vector3(100f, 50f, 0f);
            GameObject panel = new GameObject();
            panel.AddComponent<RectTransform>().parent = canvas.transform;
            panel.transform.localPosition = new Vector3(10f, 10f, 0f);
            // A second child added after the panel makes the panel index 0, so index 1 afterwards
            // shows it was moved last.
            new GameObject().AddComponent<RectTransform>().parent = canvas.transform;
            DragObject drag = panel.AddComponent<DragObject>();

            drag.OnPointerDown(new PointerEventData { position = new Vector2(200f, 200f) });
            drag.OnDrag(new PointerEventData { position = new Vector2(230f, 180f) });
            // The pointer moved by (30, -20), and the panel's (10, 10) plus that is the expected
            // (40, -10).
            Assert.Equal(new Vector3(40f, -10f, 0f), panel.transform.localPosition);
            Assert.Equal(1, panel.transform.GetSiblingIndex());
        }

        [Fact]
        public void FloatReachesItsHeightOnTime() {
            GameObject normal = new GameObject();
            normal.transform.localPosition = new Vector3(0f, 3f, 0f);
            Add<FloatObject>(normal, floating => floating.height = 2f);
            // Five frames of 0.02 s are 0.1 s, by which the object is expected at its start of 3
            // plus height 2; one more 0.1 s frame is expected to bring it back to 3.
            Frames(5, 0.02f);
            Assert.Equal(5f, normal.transform.localPosition.y, 3);
            Engine.Frame(0.1f);
            Assert.Equal(3f, normal.transform.localPosition.y, 3);

            GameObject sine = new GameObject();
            sine.transform.localPosition = new Vector3(0f, 3f, 0f);
            Add<FloatObject>(sine, floating => {
                floating.floatType = FloatObject.FloatType.Sine;
                floating.height = 2f;
            });
            // One frame of π/10 s is expected to reach the full height at once with the sine type.
            Engine.Frame((float)Math.PI / 10f);
            Assert.Equal(5f, sine.transform.localPosition.y, 3);
        }

        [Fact]
        public void FrameAnimationPlaysLoopsReversesAndJumps() {
            AtlasData atlas = Atlas("a", "b", "c");
            GameObject gameObject = new GameObject();
            SpriteRenderer sprite = gameObject.AddComponent<SpriteRenderer>();
            FrameAnimation animation = Add<FrameAnimation>(gameObject, frames => frames.assets = atlas);

            // The assertions expect one frame step every 0.2 s: b after one frame, and c after
            // three, where a non-looping play stops.
            animation.Play();
            Engine.Frame(0.2f);
            Assert.Same(atlas.sprites[1], sprite.sprite);
            Frames(2, 0.2f);
            Assert.Same(atlas.sprites[2], sprite.sprite);
            Assert.False(animation.isPlaying);

            // Looping, three more 0.2 s steps from c are expected to wrap round to a.
            animation.Play(true);
            Frames(3, 0.2f);
            Assert.Same(atlas.sprites[0], sprite.sprite);

            animation.IsLoop(false);
            // From frame 2, reversed play with looping off is expected to stop on frame 0 after
            // three steps.
            animation.JumpToFrame(2);
            animation.PlayReversed();
            Frames(3, 0.2f);
            Assert.Equal(0, animation.curFrame);
            Assert.False(animation.isPlaying);

            // Out-of-range jumps are expected to clamp: 9 to the last frame, -1 to the first.
            animation.JumpToFrame(9);
            Assert.Same(atlas.sprites[2], sprite.sprite);
            animation.JumpToFrame(-1);
            Assert.Same(atlas.sprites[0], sprite.sprite);

            // A Stop right after Play is expected to hold frame 0 through a frame; Continue then
            // resumes, and one more step is expected.
            animation.Play();
            animation.Stop();
            Engine.Frame(0.2f);
            Assert.Equal(0, animation.curFrame);
            animation.Continue();
            Engine.Frame(0.2f);
            Assert.Equal(1, animation.curFrame);
        }

        [Theory]
        [InlineData(2f, -1f)]
        [InlineData(-2f, 1f)]
        public void MoversMoveAndWrapToTheOtherEdge(float speed, float otherEdge) {
            GameObject horizontal = new GameObject();
            // Starting at speed times 0.025, five frames of 0.05 s add speed times 0.25, giving
            // the expected speed times 0.275 (0.55 for speed 2).
            horizontal.transform.localPosition = new Vector3(speed * 0.025f, 0.5f, 0f);
            Add<HorizontalMoveObject>(horizontal, mover => {
                mover.speed = speed;
                (mover.minX, mover.maxX, mover.minY, mover.maxY) = (-1f, 1f, 5f, 6f);
            });
            GameObject vertical = new GameObject();
            vertical.transform.localPosition = new Vector3(0.5f, speed * 0.025f, 0f);
            Add<VerticalMoveObject>(vertical, mover => {
                mover.speed = speed;
                (mover.minX, mover.maxX, mover.minY, mover.maxY) = (5f, 6f, -1f, 1f);
            });

            Frames(5, 0.05f);
            Assert.Equal(speed * 0.275f, horizontal.transform.localPosition.x, 4);
            // The cross axis is expected unchanged even though 0.5 lies outside minY..maxY, so
            // that range is only used on a wrap.
            Assert.Equal(0.5f, horizontal.transform.localPosition.y);
            Assert.Equal(speed * 0.275f, vertical.transform.localPosition.y, 4);
            Assert.Equal(0.5f, vertical.transform.localPosition.x);

            // Five more frames would reach speed times 0.525 (1.05 for speed 2), past the edge at
            // 1, so each mover is expected to wrap, with the cross axis placed somewhere in its
            // range.
            Frames(5, 0.05f);
            Assert.Equal(otherEdge, horizontal.transform.localPosition.x);
            Assert.InRange(horizontal.transform.localPosition.y, 5f, 6f);
            Assert.Equal(otherEdge, vertical.transform.localPosition.y);
            Assert.InRange(vertical.transform.localPosition.x, 5f, 6f);
        }

        [Fact]
        public void LineFollowsTheWorldPositionsOfItsPoints() {
            GameObject parent = new GameObject();
            parent.transform.localPosition = new Vector3(1f, 1f, 0f);
            Transform point1 = new GameObject().transform;
            point1.parent = parent.transform;
            // point1's world position is the parent's (1, 1) plus (2, 0), which is (3, 1).
            point1.localPosition = new Vector3(2f, 0f, 0f);
            Transform point2 = new GameObject().transform;
            GameObject lineObject = new GameObject();
            LineRenderer renderer = lineObject.AddComponent<LineRenderer>();
            Add<Line>(lineObject, line => (line.point1, line.point2) = (point1, point2));

            Engine.Frame(0.1f);
            // point2 is moved between frames, so the second frame has to read the positions again.
            point2.localPosition = new Vector3(0f, 4f, 0f);
            Engine.Frame(0.1f);
            Assert.Equal(new Vector3(3f, 1f, 0f), renderer.GetPosition(0));
            Assert.Equal(new Vector3(0f, 4f, 0f), renderer.GetPosition(1));
        }

        [Fact]
        public void MoveAnimFadesInWalksFadesOutAndDestroysItself() {
            GameObject gameObject = new GameObject();
            SpriteRenderer sprite = gameObject.AddComponent<SpriteRenderer>();
            MoveAnimAObject anim = gameObject.AddComponent<MoveAnimAObject>();
            anim.SetPoints(new List<Vector3> { new Vector3(0f, 0f, 0f), new Vector3(0.5f, 0f, 0f), new Vector3(0.5f, 0.5f, 0f) });
            anim.PlayAnim();
            // The alpha is expected to be 0 at once, before any frame runs.
            Assert.Equal(0f, sprite.color.a);

            // After 1.2 s the fade-in is expected complete; after 2.2 s the object is expected at
            // the last point.
            Frames(12, 0.1f);
            Assert.True(sprite.color.a >= 1f);
            Frames(10, 0.1f);
            Assert.Equal(new Vector3(0.5f, 0.5f, 0f), gameObject.transform.localPosition);
            Frames(12, 0.1f);
            // A destroyed object compares equal to null, so this checks that the component
            // destroyed its own GameObject.
            Assert.True(gameObject == null);

            GameObject single = new GameObject();
            SpriteRenderer singleSprite = single.AddComponent<SpriteRenderer>();
            single.transform.localPosition = new Vector3(3f, 3f, 0f);
            MoveAnimAObject idle = single.AddComponent<MoveAnimAObject>();
            // With one point there is nowhere to walk, and after 4 s the object is expected fully
            // visible and still at its own (3, 3, 0).
            idle.SetPoints(new List<Vector3> { new Vector3(0f, 0f, 0f) });
            idle.PlayAnim();
            Frames(40, 0.1f);
            Assert.Equal(1f, singleSprite.color.a);
            Assert.Equal(new Vector3(3f, 3f, 0f), single.transform.localPosition);
        }

        [Fact]
        public void RotateTurnsBySpeedEitherWay() {
            Transform right = new GameObject().AddComponent<RotateObject>().transform;
            RotateObject left = new GameObject().AddComponent<RotateObject>();
            left.isLeft = true;
            // Speeds are set after Awake; four frames of 0.25 s at 90 degrees a second should give
            // 90 degrees, negative for isLeft.
            right.GetComponent<RotateObject>().speed = 90f;
            left.speed = 90f;
            Frames(4, 0.25f);
            Assert.Equal(90f, right.rotation.eulerAngles.z);
            Assert.Equal(-90f, left.transform.rotation.eulerAngles.z);
        }

        [Fact]
        public void ShakeSwingsAndReturnsToZeroAfterOnePointSix() {
            Transform shake = new GameObject().AddComponent<ShakeObject>().transform;
            // Each expected angle is checked after one more 0.25 s frame to three decimals; there
            // are 8, so 2 s in all.
            float[] expected = { 4.5f, -3f, -1.5f, 6f, -1.5f, -3f, 0f, 4.5f };
            foreach (float angle in expected) {
                Engine.Frame(0.25f);
                Assert.Equal(angle, shake.rotation.eulerAngles.z, 3);
            }
        }

        [Fact]
        public void ZoomInOutPeaksAtHalfAPeriod() {
            GameObject gameObject = new GameObject();
            gameObject.transform.localScale = new Vector3(2f, 2f, 1f);
            // Range is set after Awake; the scale is expected at 2.2 after 0.5 s and back at 2
            // after 1 s.
            gameObject.AddComponent<ZoomInOutObject>().range = 0.1f;
            Frames(2, 0.25f);
            Assert.Equal(new Vector3(2.2f, 2.2f, 1f), gameObject.transform.localScale);
            Frames(2, 0.25f);
            Assert.Equal(new Vector3(2f, 2f, 1f), gameObject.transform.localScale);
        }

        [Fact]
        public void SpriteAssetsLooksUpByNameAndIndex() {
            SpriteAssets assets = new GameObject().AddComponent<SpriteAssets>();
            // With no data set, lookups are expected to return null and the count to be 0.
            Assert.Null(assets.GetSprite("a"));
            Assert.Null(assets.GetSprite(0));
            Assert.Equal(0, assets.GetSpriteCount());

            assets.data = Atlas("a", null, "b");
            Assert.Same(assets.data.sprites[2], assets.GetSprite("b"));
            // Name lookup is expected to be case-sensitive, and the null slot still counts towards
            // the total of 3.
            Assert.Null(assets.GetSprite("B"));
            Assert.Same(assets.data.sprites[0], assets.GetSprite(0));
            Assert.Null(assets.GetSprite(3));
            Assert.Equal(3, assets.GetSpriteCount());
        }

        [Fact]
        public void WWWImageLoadsTheImageAndCallsBack() {
            Image image = new GameObject().AddComponent<Image>();
            image.gameObject.AddComponent<RectTransform>();
            List<WWWImage> called = new List<WWWImage>();
            // The expected size of 3 by 2 depends on the pixel size of data/image.png next to the
            // test binaries.
            string url = new Uri(Path.Combine(AppContext.BaseDirectory, "data", "image.png")).AbsoluteUri;

            WWWImage loaded = new GameObject().AddComponent<WWWImage>();
            loaded.Init(url, image, called.Add);
            loaded.Load();
            WWWImage missing = new GameObject().AddComponent<WWWImage>();
            // missing is set up but not loaded until later, so the first wait can only see loaded
            // and empty; an empty URL is expected never to call back.
            missing.Init(url + ".missing", image, called.Add);
            WWWImage empty = new GameObject().AddComponent<WWWImage>();
            empty.Init("", image, called.Add);
            empty.Load();
            FramesUntilCalled(1);
            Assert.Equal(new[] { loaded }, called);
            Assert.Equal(new Vector2(3f, 2f), ((RectTransform)image.transform).sizeDelta);

            image.sprite = null;
            // A failed load is still expected to call back, and the cleared sprite to stay null.
            missing.Load();
            FramesUntilCalled(2);
            Assert.Equal(new[] { loaded, missing }, called);
            Assert.Null(image.sprite);

            // Polls up to 500 frames with 10 ms sleeps, about 5 s, because WWW loads on a
            // background task and only finishes in real time.
            void FramesUntilCalled(int count) {
                for (int i = 0; i < 500 && called.Count < count; i++) {
                    Engine.Frame(0.01f);
                    Thread.Sleep(10);
                }
            }
        }

        [Fact]
        public void UIDepthSetsEveryRendererAndRemovesItself() {
            GameObject root = new GameObject();
            SpriteRenderer own = root.AddComponent<SpriteRenderer>();
            GameObject child = new GameObject();
            child.transform.parent = root.transform;
            SpriteRenderer active = child.AddComponent<SpriteRenderer>();
            GameObject hidden = new GameObject();
            hidden.transform.parent = child.transform;
            LineRenderer inactive = hidden.AddComponent<LineRenderer>();
            // The grandchild is made inactive before UIDepth is added, and its renderer is still
            // expected to get the order.
            hidden.SetActive(false);
            root.AddComponent<UIDepth>().order = 5;

            Engine.Frame(0.1f);
            Assert.Equal(new[] { 5, 5, 5 }, new[] { own.sortingOrder, active.sortingOrder, inactive.sortingOrder });
            // The component is expected to remove itself after one frame, and a destroyed
            // component compares equal to null.
            Assert.True(root.GetComponent<UIDepth>() == null);
        }
    }
}
