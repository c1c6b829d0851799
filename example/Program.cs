/*
 * Builds a scene through the Engine player loop under stubs, with one GameObject per component and
 * UI objects parented to a canvas. Components that need fields before Awake go through Add; the
 * others are added directly and set up by calls. After every object exists, Main starts the
 * animations, the drag and the image load, then drives 480 frames of 1/60 s. It keeps the lowest
 * blink scale and breath alpha seen along the way, then prints each component's final state.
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

namespace Example {
    /// <summary>
    /// Does the engine's part: builds one scene of every component, sets it going, runs 8 seconds
    /// of frames at 60 a second and prints what each component changed.
    /// </summary>
    public static class Program {
        /// <summary>
        /// Adds a component as the editor does: its fields are set before Awake.
        /// </summary>
        private static T Add<T>(GameObject gameObject, Action<T> setFields) where T : Component, new() {
            // Deactivating first stops AddComponent from running Awake, since it wakes only
            // components on an active object, so setFields runs before Awake. SetActive(true) then
            // wakes every component on the object; ones that have already awoken are skipped by
            // Engine.Awake.
            gameObject.SetActive(false);
            T component = gameObject.AddComponent<T>();
            setFields(component);
            gameObject.SetActive(true);
            return component;
        }

        private static GameObject Create(string name, Transform parent = null) {
            GameObject gameObject = new GameObject(name);
            if (parent != null) {
                // A RectTransform replaces the object's plain Transform when added, so UI objects
                // get one before being parented; a world position is then the sum of local
                // positions up the parents.
                gameObject.AddComponent<RectTransform>().parent = parent;
            }
            return gameObject;
        }

        public static void Main() {
            AtlasData atlas = new AtlasData();
            for (int i = 0; i < 3; i++) {
                Sprite sprite = Sprite.Create(new Texture2D(16, 16), new Rect(0f, 0f, 16f, 16f), Vector2.zero);
                // These names are what the FrameAnimation line and the SpriteAssets name lookup
                // print at the end.
                sprite.name = "walk" + i;
                atlas.sprites.Add(sprite);
            }

            // Added without Add, so Awake runs at once with the component's default field values.
            Transform blink = Create("blink").AddComponent<BlinkObject>().transform;
            GameObject breath = Create("breath");
            SpriteRenderer breathSprite = breath.AddComponent<SpriteRenderer>();
            Add<BreathObject>(breath, b => (b.isRandom, b.delayTime, b.intervalTime, b.minAlpha) = (false, 1f, 2f, 0.3f));
            ButtonObject button = Create("button").AddComponent<ButtonObject>();
            Transform floating = Add<FloatObject>(Create("float"), f => (f.height, f.speed) = (0.5f, 1.3f)).transform;
            GameObject frames = Create("frames");
            SpriteRenderer frameSprite = frames.AddComponent<SpriteRenderer>();
            FrameAnimation animation = Add<FrameAnimation>(frames, f => f.assets = atlas);
            Transform horizontal = Add<HorizontalMoveObject>(Create("horizontal"), m => (m.speed, m.minX, m.maxX, m.minY, m.maxY) = (1.5f, -5f, 5f, -2f, 2f)).transform;
            Transform vertical = Add<VerticalMoveObject>(Create("vertical"), m => (m.speed, m.minX, m.maxX, m.minY, m.maxY) = (-1f, -3f, 3f, -4f, 4f)).transform;
            Transform point1 = Create("point1").transform;
            // The line's first end sits here, and its other end follows the horizontal mover.
            point1.localPosition = new Vector3(-1f, 1f, 0f);
            GameObject line = Create("line");
            LineRenderer lineRenderer = line.AddComponent<LineRenderer>();
            Add<Line>(line, l => (l.point1, l.point2) = (point1, horizontal));
            GameObject path = Create("path");
            path.AddComponent<SpriteRenderer>();
            // SetPoints and PlayAnim are called on it later, after every object has been built.
            MoveAnimAObject moveAnim = path.AddComponent<MoveAnimAObject>();
            Transform rotate = Add<RotateObject>(Create("rotate"), r => r.speed = 30f).transform;
            Transform shake = Create("shake").AddComponent<ShakeObject>().transform;
            Transform zoom = Add<ZoomInOutObject>(Create("zoom"), z => (z.range, z.speed) = (0.1f, 0.8f)).transform;
            SpriteAssets assets = Add<SpriteAssets>(Create("assets"), s => s.data = atlas);
            GameObject depth = Create("depth");
            SpriteRenderer depthSprite = depth.AddComponent<SpriteRenderer>();
            GameObject hidden = Create("hidden");
            hidden.transform.parent = depth.transform;
            SpriteRenderer hiddenSprite = hidden.AddComponent<SpriteRenderer>();
            // The child is inactive before UIDepth is added, so the printed pair shows whether an
            // inactive renderer's sorting order is set as well.
            hidden.SetActive(false);
            Add<UIDepth>(depth, d => d.order = 3);

            // AddComponent<RectTransform> returns the replacement, which becomes the object's
            // transform and is the parent of the three UI objects.
            Transform canvas = Create("canvas").AddComponent<RectTransform>();
            GameObject panel = Create("panel", canvas);
            panel.AddComponent<Image>();
            DragObject drag = panel.AddComponent<DragObject>();
            GameObject glow = Create("glow", canvas);
            Image glowImage = glow.AddComponent<Image>();
            Add<BreathObject>(glow, b => (b.type, b.isRandom, b.intervalTime, b.minAlpha) = (BreathObject.Type.UIImage, false, 1.5f, 0.4f));
            GameObject photo = Create("photo", canvas);
            Image photoImage = photo.AddComponent<Image>();
            WWWImage loader = photo.AddComponent<WWWImage>();

            // These calls come after every Awake and before the first Engine.Frame, so each
            // component's Start runs on that first frame, after them.
            animation.Play(true);
            button.InitParams(1.2f, 1.2f, 1f, 1f);
            button.ZoomIn();
            moveAnim.SetPoints(new List<Vector3> { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(1f, 1f, 0f) });
            moveAnim.PlayAnim();
            // The pointer goes from (100, 100) to (130, 80), a move of (30, -20) in screen units.
            drag.OnPointerDown(new PointerEventData { position = new Vector2(100f, 100f) });
            drag.OnDrag(new PointerEventData { position = new Vector2(130f, 80f) });
            string callback = "not called";
            string url = new Uri(Path.Combine(AppContext.BaseDirectory, "blank.png")).AbsoluteUri;
            // The lambda writes the captured local, so the last line shows whether the loader
            // called back and with which object.
            loader.Init(url, photoImage, w => callback = "called by " + w.gameObject.name);
            loader.Load();

            // Minima are kept because by frame 480 the blink and the breath may have come back to
            // full, and the final values alone would not show that they happened.
            float lowestBlink = 1f;
            float lowestBreath = 1f;
            for (int i = 0; i < 8 * 60; i++) {
                Engine.Frame(1f / 60f);
                // 1000 / 60 is 16 in integer division, so each frame also waits about 16 ms of
                // real time and the background image load can finish; a coroutine waiting on a WWW
                // resumes only once it is done.
                Thread.Sleep(1000 / 60);
                lowestBlink = Math.Min(lowestBlink, blink.localScale.y);
                lowestBreath = Math.Min(lowestBreath, breathSprite.color.a);
            }

            Console.WriteLine($"BlinkObject: lowest Y scale {lowestBlink:F2}, now {blink.localScale}");
            Console.WriteLine($"BreathObject (Sprite): lowest alpha {lowestBreath:F2}, now {breathSprite.color.a:F2}");
            Console.WriteLine($"BreathObject (UIImage): alpha {glowImage.color.a:F2}");
            Console.WriteLine($"ButtonObject: scale {button.transform.localScale}");
            Console.WriteLine($"DragObject: panel at {panel.transform.localPosition}, sibling {panel.transform.GetSiblingIndex()}");
            Console.WriteLine($"FloatObject: position {floating.localPosition}");
            Console.WriteLine($"FrameAnimation: frame {animation.curFrame}, sprite {frameSprite.sprite.name}");
            Console.WriteLine($"HorizontalMoveObject: position {horizontal.localPosition}");
            Console.WriteLine($"VerticalMoveObject: position {vertical.localPosition}");
            Console.WriteLine($"Line: from {lineRenderer.GetPosition(0)} to {lineRenderer.GetPosition(1)}");
            // A destroyed object compares equal to null here, so this reads true after
            // self-destruction; its transform can still be read for the end position.
            Console.WriteLine($"MoveAnimAObject: ended at {path.transform.localPosition}, destroyed {path == null}");
            Console.WriteLine($"RotateObject: angle {rotate.rotation.eulerAngles.z:F2}");
            Console.WriteLine($"ShakeObject: angle {shake.rotation.eulerAngles.z:F2}");
            Console.WriteLine($"ZoomInOutObject: scale {zoom.localScale}");
            // The atlas has three sprites, so index 5 is out of range, and the ?? prints "none"
            // for its null result.
            Console.WriteLine($"SpriteAssets: \"walk2\" {assets.GetSprite("walk2")?.name}, index 0 {assets.GetSprite(0)?.name}, index 5 {assets.GetSprite(5)?.name ?? "none"}, count {assets.GetSpriteCount()}");
            Console.WriteLine($"UIDepth: sorting orders {depthSprite.sortingOrder} and {hiddenSprite.sortingOrder}, removed {depth.GetComponent<UIDepth>() == null}");
            // The cast holds because Create gave photo a RectTransform when parenting it to the
            // canvas.
            Console.WriteLine($"WWWImage: image size {((RectTransform)photo.transform).sizeDelta.x}x{((RectTransform)photo.transform).sizeDelta.y}, {callback}");
            Console.WriteLine($"ClientConfig: {ClientConfig.GetPath("config.json")} and {ClientConfig.GetPersistentPath("save.json")}");
        }
    }
}
