/*
 * Implements a slider whose knob is a child button placed along a track by the integer value of a
 * bounded range model. Range, size and orientation changes go through UpdateValues, which rebuilds
 * a table that maps each allowed value to a pixel offset. Value and extent changes on the model go
 * through UpdateKnobButtonPos, which places the knob from that table. While the knob is dragged,
 * pointer positions are turned into slider coordinates and snapped to the nearest table entry to
 * set the value. The leftover pixel distance is stored as the model's extent, so the knob follows
 * the pointer between steps and snaps back when the button is released.
 */
namespace DalvaNix.Gui
{
   using System;
   using DalvaNix.Graphic;
   using DalvaNix.Gui.Reflection;


   /// <summary>
   /// Derives from Button for its pressed state and source-rectangle drawing; the track is this
   /// button and the knob is a separate child button.
   /// </summary>
   public class Slider : Button, IDisposable
   {
      /// <summary>
      /// Regions of the background texture for the track and knob in each orientation, assigned
      /// once by the static constructor and applied by UpdateButtonOrientation.
      /// </summary>
      public static readonly FloatRectangle horizontalSliderGfxRect;
      public static readonly FloatRectangle horizontalSliderKnobGfxRect;
      public static readonly FloatRectangle verticalSliderGfxRect;
      public static readonly FloatRectangle verticalSliderKnobGfxRect;


      /// <summary>
      /// Raised by the KnobButton setter after a new knob is attached, so listeners can adjust its
      /// size.
      /// </summary>
      public delegate void UpdateKnobButtonDimensionEvent(Slider s);
      private UpdateKnobButtonDimensionEvent updateKnobButtonDimension;


      /// <summary>
      /// The text argument is not passed on; the base always receives null. The model and
      /// orientation must exist before the knob is created, because the KnobButton setter calls
      /// UpdateValues, which reads the model, the orientation and the knob's size.
      /// </summary>
      public Slider(Component parent, string text, int left, int top, int right, int bottom)
         : base(parent, null, left, top, right, bottom)
      {
         this.Align = Component.AlignEnum.None;
         this.Border.BorderType = DalvaNix.Gui.Border.BorderTypeEnum.None;

         this.sliderModel = new DefaultBoundedRangeModel();
         // From here on, any change to the model's value or extent moves the knob.
         this.sliderModel.ChangedValue += new EventClass.ChangeEvent(this.sliderModel_OnChangeValue);
         this.sliderModel.ChangedExtent += new EventClass.ChangeEvent(this.sliderModel_OnChangeExtent);

         this.orientation.Orientation = OrientationClass.OrientationEnum.Horizontal;

         this.PressedSourceRectangle = null;

         // Starts as wide as the horizontal knob image and as tall as the client area;
         // UpdateGuiObject then sizes it for the actual orientation.
         this.KnobButton = new InitCodeButton(this, "", (int)Slider.horizontalSliderKnobGfxRect.Width, (int)base.ClientHeight);
         this.knobButton.MouseOverSourceRectangle = null;
         this.knobButton.PressedSourceRectangle = null;

         this.orientation.OnChange += new OrientationClass.ChangeEvent(this.Orientation_OnChange);
         // Applies the images for the current orientation, sizes the knob and builds the pixel
         // table.
         this.UpdateGuiObject();
      }


      public Slider(Component parent, int left, int top, int right, int bottom)
         : this(parent, null, left, top, right, bottom)
      {
      }

      /// <summary>
      /// Uses a default 200 by 10 area at the origin. Minimum and Maximum are set one after the
      /// other, and each setter rebuilds the pixel table.
      /// </summary>
      public Slider(Component parent, int min, int max)
         : this(parent, null, 0, 0, 200, 10)
      {
         this.Minimum = min;
         this.Maximum = max;
      }

      /// <summary>
      /// Value is assigned after the range is in place, so it is applied against the final Minimum
      /// and Maximum.
      /// </summary>
      public Slider(Component parent, int value, int min, int max)
         : this(parent, null, 0, 0, 200, 10)
      {
         this.Minimum = min;
         this.Maximum = max;
         this.Value = value;
      }

      static Slider()
      {
         Slider.horizontalSliderGfxRect = new FloatRectangle(0, 117, 118, 127);
         Slider.horizontalSliderKnobGfxRect = new FloatRectangle(121, 117, 126, 127);
         Slider.verticalSliderGfxRect = new FloatRectangle(128, 0, 138, 117);
         Slider.verticalSliderKnobGfxRect = new FloatRectangle(128, 119, 138, 124);
      }


      /// <summary>
      /// The accessors lock on the slider while they combine delegates, so concurrent add and
      /// remove calls do not lose handlers.
      /// </summary>
      public event UpdateKnobButtonDimensionEvent UpdateKnobButtonDimension
      {
         add
         {
            lock (this)
            {
               this.updateKnobButtonDimension += value;
            }
         }
         remove
         {
            lock (this)
            {
               this.updateKnobButtonDimension -= value;
            }
         }
      }


      public BoundedRangeModel SliderModel
      {
         get
         {
            return sliderModel;
         }
         // Moves the value and extent handlers from the old model to the new one, then rebuilds
         // the pixel table for the new range. The new model must not be null, because handlers are
         // attached to it at once.
         set
         {
            // Removal works with fresh delegate instances because delegate equality compares
            // target and method.
            sliderModel.ChangedValue -= new EventClass.ChangeEvent(this.sliderModel_OnChangeValue);
            sliderModel.ChangedExtent -= new EventClass.ChangeEvent(this.sliderModel_OnChangeExtent);
            sliderModel = value;
            sliderModel.ChangedValue += new EventClass.ChangeEvent(this.sliderModel_OnChangeValue);
            sliderModel.ChangedExtent += new EventClass.ChangeEvent(this.sliderModel_OnChangeExtent);
            UpdateValues();
         }
      }

      private BoundedRangeModel sliderModel;

      /// <summary>
      /// Pixel offset of the knob for each value from Minimum to Maximum, indexed by value minus
      /// Minimum.
      /// </summary>
      private float[] knobValuesInPixels;

      /// <summary>
      /// Checked by Draw; when false, only the knob is drawn.
      /// </summary>
      [AttribInfo(AttribInfo.Options.Hidden, "true")]
      public bool DrawBackground
      {
         get
         {
            return drawBackground;
         }
         set
         { drawBackground = value; }
      }
      private bool drawBackground = true;

      [AttribInfo(AttribInfo.Options.Hidden)]
      public InitCodeButton KnobButton
      {
         get
         {
            return knobButton;
         }
         // Ignores null and the knob already set. A previous knob is detached first. The new knob
         // then gets the drag handlers and is added as a child, the table is rebuilt for its size,
         // and listeners are notified.
         set
         {
            if (knobButton == value || value == null) return;

            if (knobButton != null) RemoveKnobButton();

            knobButton = value;
            // attach the events
            knobButton.MouseMove += new OnMouseMoveEvent(this.knobButton_OnMouseMove);
            knobButton.MouseDown += new OnMousePosEvent(this.knobButton_OnMouseDown);
            knobButton.MouseUp += new OnMousePosEvent(this.knobButton_OnMouseUp);
            // An up event inside the knob and one outside it both end the drag, so releasing the
            // button beyond the knob still clears pressed and the extent.
            knobButton.MouseExternalUp += new OnMousePosEvent(this.knobButton_OnMouseUp);
            knobButton.MouseExternalMove += new OnMouseMoveEvent(this.knobButton_OnMouseExternalMove);

            this.AddComponent(knobButton);
            this.UpdateValues();
            if (this.updateKnobButtonDimension != null) this.updateKnobButtonDimension(this);
         }
      }

      private InitCodeButton knobButton;

      /// <summary>
      /// Mirrors the subscriptions made in the KnobButton setter and also takes the knob out of the
      /// child list.
      /// </summary>
      private void RemoveKnobButton()
      {
         this.Childs.Remove(knobButton);

         // remove the events
         knobButton.MouseMove -= new OnMouseMoveEvent(this.knobButton_OnMouseMove);
         knobButton.MouseDown -= new OnMousePosEvent(this.knobButton_OnMouseDown);
         knobButton.MouseUp -= new OnMousePosEvent(this.knobButton_OnMouseUp);
         knobButton.MouseExternalUp -= new OnMousePosEvent(this.knobButton_OnMouseUp);
         knobButton.MouseExternalMove -= new OnMouseMoveEvent(this.knobButton_OnMouseExternalMove);
      }


      [AttribInfo(AttribInfo.Options.Hidden)]
      public OrientationClass Orientation
      {
         get
         {
            return orientation;
         }
      }

      [AttribInfo(AttribInfo.Options.Hidden)]
      private OrientationClass orientation = new OrientationClass();


      [AttribInfo(AttribInfo.Options.Readonly)]
      public int Value
      {
         get
         {
            return sliderModel.Value;
         }
         set
         {
            sliderModel.Value = value;
         }
      }

      [AttribInfo(AttribInfo.Options.Readonly)]
      public int Minimum
      {
         get
         {
            return sliderModel.Minimum;
         }
         set
         {
            // A range change alters how many values exist, so the pixel table is rebuilt.
            sliderModel.Minimum = value;
            UpdateValues();
         }
      }

      [AttribInfo(AttribInfo.Options.Readonly)]
      public int Maximum
      {
         get
         {
            return sliderModel.Maximum;
         }
         set
         {
            sliderModel.Maximum = value;
            UpdateValues();
         }
      }


      /// <summary>
      /// Runs when the orientation changes: clears the knob's hover and pressed images, then
      /// reapplies images, knob size and the pixel table.
      /// </summary>
      private void Orientation_OnChange(OrientationClass orientation)
      {
         knobButton.MouseOverSourceRectangle = null;
         knobButton.PressedSourceRectangle = null;
         this.UpdateGuiObject();
      }

      private void UpdateGuiObject()
      {
         UpdateButtonOrientation();
         UpdateValues();
      }

      /// <summary>
      /// An orientation other than the two listed changes neither image, but the knob is still
      /// resized.
      /// </summary>
      protected void UpdateButtonOrientation()
      {
         switch (orientation.Orientation)
         {
            case OrientationClass.OrientationEnum.Horizontal:
               this.NormalSourceRectangle = Slider.horizontalSliderGfxRect;
               knobButton.NormalSourceRectangle = Slider.horizontalSliderKnobGfxRect;
               break;

            case OrientationClass.OrientationEnum.Vertical:
               this.NormalSourceRectangle = Slider.verticalSliderGfxRect;
               knobButton.NormalSourceRectangle = Slider.verticalSliderKnobGfxRect;
               break;
         }

         UpdateKnobButtonOrientation();
      }

      /// <summary>
      /// The knob keeps its image length along the track and fills the client area across it. For
      /// example, a horizontal slider gets a knob as wide as the knob image and ClientHeight tall.
      /// </summary>
      protected void UpdateKnobButtonOrientation()
      {
         switch (orientation.Orientation)
         {
            case OrientationClass.OrientationEnum.Horizontal:
               knobButton.WishRect.Width = Slider.horizontalSliderKnobGfxRect.Width;
               knobButton.WishRect.Height = this.ClientHeight;
               break;

            case OrientationClass.OrientationEnum.Vertical:
               knobButton.WishRect.Width = this.ClientWidth;
               knobButton.WishRect.Height = Slider.verticalSliderKnobGfxRect.Height;
               break;

            default:
               break;
         }
      }

      /// <summary>
      /// Divides the free travel (track length minus knob length) into equal steps, one per value.
      /// Example: horizontal, track 100, knob 5, range 0 to 10 gives 11 entries with a step of
      /// 95/10 = 9.5, so value 4 sits at 38. The value is reassigned before the knob moves, so the
      /// index into the new table stays valid.
      /// </summary>
      private void UpdateValues()
      {
         knobValuesInPixels = new float[sliderModel.Maximum - sliderModel.Minimum + 1];

         float size = 0.0f;

         switch (orientation.Orientation)
         {
            case OrientationClass.OrientationEnum.Horizontal:
            // Horizontal is also the fallback for any other orientation.
            default:
               size = knobButton.Width;
               size = (remainingClientRect.Width - size) / (knobValuesInPixels.Length - 1.0f);
               break;

            case OrientationClass.OrientationEnum.Vertical:
               size = knobButton.Height;
               size = (remainingClientRect.Height - size) / (knobValuesInPixels.Length - 1.0f);
               break;
         }

         for (int i = 0; i < knobValuesInPixels.Length; i++)
         {
            knobValuesInPixels[i] = size * i;
         }

         sliderModel.Value = sliderModel.Value; // into the bounds, which may have changed
         UpdateKnobButtonPos();
      }

      protected override void HandleReAlign()
      {
         // sliderModel is still null until the constructor body assigns it. After that, every
         // realignment rebuilds the pixel table for the new size.
         if (sliderModel == null) return;

         base.HandleReAlign();
         UpdateValues();
      }

      protected override void OnMouseMove(Point p, float x, float y)
      {
         base.OnMouseMove(p, x, y);

         // Acts only during a drag. The table entry closest to the pointer coordinate along the
         // track becomes the value (index plus Minimum). The pointer's distance from that entry
         // becomes the extent.
         if (pressed)
         {
            int nearestIndex = 0;
            int pos = 0;

            Component rootComponent = this.GetRootComponent();

            // pos takes the pointer coordinate only when the root component is a Window; otherwise
            // it stays 0.
            if (rootComponent is Window)
            {
               switch (Orientation.Orientation)
               {
                  case OrientationClass.OrientationEnum.Horizontal:
                     pos = p.X;
                     break;

                  case OrientationClass.OrientationEnum.Vertical:
                     pos = p.Y;
                     break;
               }
            }

            float dif = float.MaxValue;

            for (int i = 0; i < knobValuesInPixels.Length; i++)
            {
               float curDif;

               switch (Orientation.Orientation)
               {
                  case OrientationClass.OrientationEnum.Horizontal:
                  default:
                     curDif = Math.Abs(knobValuesInPixels[i] - p.X);
                     break;

                  case OrientationClass.OrientationEnum.Vertical:
                     curDif = Math.Abs(knobValuesInPixels[i] - p.Y);
                     break;
               }

               if (curDif < dif)
               {
                  dif = curDif;
                  nearestIndex = i;
               }
            }

            // Example: entries 0, 9.5, 19 and pointer x 12 give index 1, value Minimum + 1, and
            // extent (int)(12 - 9.5) = 2. Value is set before extent, and each change moves the
            // knob through the model events.
            sliderModel.Value = nearestIndex + sliderModel.Minimum;

            pos = (int)(pos - knobValuesInPixels[nearestIndex]);
            sliderModel.Extent = pos;
         }
      }

      /// <summary>
      /// A value change moves the knob and notifies slider listeners; an extent change only moves
      /// the knob.
      /// </summary>
      protected void sliderModel_OnChangeValue(object sender)
      {
         UpdateKnobButtonPos();
         this.OnChange(this);
      }

      protected void sliderModel_OnChangeExtent(object sender)
      {
         UpdateKnobButtonPos();
      }

      /// <summary>
      /// Converts a point relative to the knob into slider coordinates by adding the knob's screen
      /// position and subtracting the slider's. Example: knob at screen x 150, slider at 100, point
      /// x 3 becomes 53.
      /// </summary>
      protected void knobButton_OnMouseMove(Point p, float x, float y)
      {
         p = PointHelper.SubtractPoint(PointHelper.AddPoint(p, knobButton.ScreenCoordinates.IntPoint), this.screenCoordinates.IntPoint);
         this.OnMouseMove(p, x, y);
      }

      protected void knobButton_OnMouseDown(Point p)
      {
         this.pressed = true;
      }

      /// <summary>
      /// Clearing the extent snaps the knob back to the table position of its value.
      /// </summary>
      protected void knobButton_OnMouseUp(Point p)
      {
         this.pressed = false;
         sliderModel.Extent = 0;
      }

      /// <summary>
      /// A release on the track also ends any drag.
      /// </summary>
      protected override void OnMouseUp(Point p)
      {
         base.OnMouseUp(p);
         knobButton_OnMouseUp(p);
      }

      /// <summary>
      /// Moves reported outside the knob during a drag are handled like moves over it, so the knob
      /// keeps following the pointer.
      /// </summary>
      protected void knobButton_OnMouseExternalMove(Point p, float relativeX, float relativeY)
      {
         knobButton_OnMouseMove(p, relativeX, relativeY);
      }


      /// <summary>
      /// Places the knob at the table offset for the current value plus the extent.
      /// </summary>
      private void UpdateKnobButtonPos()
      {
         switch (Orientation.Orientation)
         {
            case OrientationClass.OrientationEnum.Horizontal:
            default:
               {
                  float size = knobButton.Width;
                  knobButton.WishRect.Left = knobValuesInPixels[sliderModel.Value - sliderModel.Minimum] + sliderModel.Extent;
                  knobButton.WishRect.Width = size;

                  // If the knob would start before the client area, or would end past it with a
                  // non-zero extent on a non-empty track, the extent is reset to 0 and the knob is
                  // placed again.
                  if (knobButton.WishRect.Left < remainingClientRect.Left ||
                     (knobButton.WishRect.Right > remainingClientRect.Right && remainingClientRect.Width > 0 && sliderModel.Extent != 0))
                  {
                     sliderModel.Extent = 0;
                     this.UpdateKnobButtonPos();
                  }
               }
               break;

            case OrientationClass.OrientationEnum.Vertical:
               {
                  float size = knobButton.Height;
                  knobButton.WishRect.Top = knobValuesInPixels[sliderModel.Value - sliderModel.Minimum] + sliderModel.Extent;
                  knobButton.WishRect.Height = size;

                  if (knobButton.WishRect.Top < remainingClientRect.Top ||
                     (knobButton.WishRect.Bottom > remainingClientRect.Bottom && remainingClientRect.Height > 0 && sliderModel.Extent != 0))
                  {
                     sliderModel.Extent = 0;
                     this.UpdateKnobButtonPos();
                  }
               }
               break;
         }

         this.ReAlign();
      }

      /// <summary>
      /// Recomputes screen coordinates when they are marked stale, draws the track region of the
      /// background texture into the slider's screen rectangle, then draws the knob on top.
      /// </summary>
      protected override void Draw()
      {
         if (recalculateRect) GetScreenCoordinates();

         if (DrawBackground && this.BackgroundTexture != null)
         {
            BackgroundTexture.RenderOnScreen(this.screenCoordinates.ScaledIntRectangle, NormalSourceRectangle.IntRectangle);
         }

         knobButton.RootDraw();
      }


      /// <summary>
      /// Explicit implementation, reachable only through an IDisposable reference; detaches the
      /// knob and its handlers.
      /// </summary>
      void IDisposable.Dispose()
      {
         this.RemoveKnobButton();
      }
   }
}
