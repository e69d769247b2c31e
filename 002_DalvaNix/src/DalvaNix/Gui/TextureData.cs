/*
 * Holds a texture, a blend mode and an indexed list of source rectangles for drawing a component
 * in different states. The first four slots are normal, mouse-over, pressed and grayed-out; they
 * always exist but may be null. Further slots can be appended with Add and read through the
 * indexer. Setting the normal rectangle fills any state slot that is still null, so one rectangle
 * is enough to draw every state. Clone calls Clone on each rectangle and shares the texture.
 */
namespace DalvaNix.Gui
{
    using System;
    using System.Collections.Generic;
    using DalvaNix.Graphic;
    using DalvaNix.Gui.Reflection;

    public class TextureData
    {
        /// <summary>
        /// Fixed slot positions in sourceRectangles; IndexExtra0 names the first slot after the
        /// four states.
        /// </summary>
        public const int IndexNormal = 0;
        public const int IndexMouseOver = 1;
        public const int IndexMousePressed = 2;
        public const int IndexGrayedOut = 3;

        public const int IndexExtra0 = 4;
        /// <summary>
        /// Number of built-in slots; the constructor fills exactly this many with null.
        /// </summary>
        private const int extraIndex = 4;

        [AttribInfo(AttribInfo.Options.Hidden, "null")]
        public Texture Texture
        {
            get { return texture; }
            set
            {
                // Assignment is skipped when Texture.AreEqual reports the same texture.
                if (Texture.AreEqual(this.texture, value)) return;
                this.texture = value;
            }
        }

        [AttribInfo(AttribInfo.Options.Hidden, "DalvaNix.Graphic.GLHelper.BlendModes.SrcAlphaInvSrcAlpha")]
        public GLHelper.BlendModes BlendMode { get { return blendMode; } set { blendMode = value; } }

        [AttribInfo(AttribInfo.Options.Hidden, AttribInfo.UsingDirectives.Add, 4)]
        public FloatRectangle this[int index] { get { return sourceRectangles[index]; } set { sourceRectangles[index] = value; } }
        public int Count{get{return sourceRectangles.Count;}}


        public FloatRectangle NormalSourceRectangle
        {
            get
            {
                return sourceRectangles[TextureData.IndexNormal];
            }
            set
            {
                if (sourceRectangles[TextureData.IndexNormal] != value)
                {
                    sourceRectangles[TextureData.IndexNormal] = value;

                    // Only null slots are filled. Example: new data given only a normal rectangle
                    // ends with all four slots holding it. A later, different normal rectangle
                    // does not replace those copies, because they are no longer null.
                    for (int i = TextureData.IndexMouseOver; i < TextureData.extraIndex; i++)
                    {
                        if (sourceRectangles[i] == null) sourceRectangles[i] = value;
                    }
                }
            }
        }

        public FloatRectangle PressedSourceRectangle
        {
            get
            {
                return sourceRectangles[TextureData.IndexMousePressed];
            }
            set
            {
                if (sourceRectangles[TextureData.IndexMousePressed] == value) return;
                sourceRectangles[TextureData.IndexMousePressed] = value;
            }
        }
        public FloatRectangle MouseOverSourceRectangle
        {
            get
            {
                return sourceRectangles[TextureData.IndexMouseOver];
            }
            set
            {
                if (MouseOverSourceRectangle == value) return;
                sourceRectangles[TextureData.IndexMouseOver] = value;
            }
        }
        public FloatRectangle GrayedOutSourceRectangle
        {
            get
            {
                return sourceRectangles[TextureData.IndexGrayedOut];
            }
            set
            {
                if (GrayedOutSourceRectangle == value) return;
                sourceRectangles[TextureData.IndexGrayedOut] = value;
            }
        }


        public TextureData()
        {
            this.sourceRectangles = new List<FloatRectangle>(TextureData.extraIndex);
            for (int i = 0; i < TextureData.extraIndex; i++) this.sourceRectangles.Add(null);
        }
        /// <summary>
        /// These constructors write the slots directly, so no filling happens and grayed-out stays
        /// null.
        /// </summary>
        public TextureData(Texture texture, FloatRectangle normalSourceRectangle, FloatRectangle pressedSourceRectangle, FloatRectangle mouseOverSourceRectangle, bool copyTexture)
            : this()
        {
            this.texture = texture;
            sourceRectangles[TextureData.IndexNormal] = normalSourceRectangle;
            sourceRectangles[TextureData.IndexMousePressed] = pressedSourceRectangle;
            sourceRectangles[TextureData.IndexMouseOver] = mouseOverSourceRectangle;
            this.copyTexture = copyTexture;
        }
        public TextureData(Texture texture, FloatRectangle normalSourceRectangle, FloatRectangle pressedSourceRectangle, FloatRectangle mouseOverSourceRectangle)
            : this()
        {
            this.texture = texture;
            sourceRectangles[TextureData.IndexNormal] = normalSourceRectangle;
            sourceRectangles[TextureData.IndexMousePressed] = pressedSourceRectangle;
            sourceRectangles[TextureData.IndexMouseOver] = mouseOverSourceRectangle;
            this.copyTexture = false;
        }
        public TextureData(FloatRectangle normalSourceRectangle, FloatRectangle pressedSourceRectangle, FloatRectangle mouseOverSourceRectangle)
            : this()
        {
            this.texture = null;
            sourceRectangles[TextureData.IndexNormal] = normalSourceRectangle;
            sourceRectangles[TextureData.IndexMousePressed] = pressedSourceRectangle;
            sourceRectangles[TextureData.IndexMouseOver] = mouseOverSourceRectangle;
            this.copyTexture = false;
        }


        public void Add(FloatRectangle newRectangle)
        {
            this.sourceRectangles.Add(newRectangle);
        }

        /// <summary>
        /// Starts from four null slots, clones each non-null rectangle, appends any extra slots
        /// (keeping nulls), and copies texture, flag and blend mode.
        /// </summary>
        public TextureData Clone()
        {
            TextureData res = new TextureData();

            for (int i = 0; i < this.sourceRectangles.Count; i++)
            {
                if (i < res.sourceRectangles.Count)
                {
                    if (this.sourceRectangles[i] != null) res.sourceRectangles[i] = this.sourceRectangles[i].Clone();
                }
                else
                {
                    if (this.sourceRectangles[i] == null) res.sourceRectangles.Add(null);
                    else res.sourceRectangles.Add(this.sourceRectangles[i].Clone());
                }
            }

            res.texture = this.texture;
            res.copyTexture = this.copyTexture;
            res.blendMode = this.blendMode;
            return res;
        }

        private GLHelper.BlendModes blendMode = GLHelper.BlendModes.SrcAlphaInvSrcAlpha;
        private List<FloatRectangle> sourceRectangles;
        private Texture texture;
        private bool copyTexture;
    }
}
