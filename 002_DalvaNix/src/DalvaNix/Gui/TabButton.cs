/*
 * Tab header button that swaps its body and border images between a selected set and a deselected
 * set. The four border textures use the button's background texture, with 2-pixel left, top and
 * right edges and no bottom edge. UpdateVisibility assigns the matching source rectangles once at
 * construction and again whenever Selected changes. Within each set, hover and pressed share one
 * rectangle and normal and grayed-out share another, so a grayed-out tab looks the same as a
 * normal one.
 */
namespace DalvaNix.Gui
{
   using DalvaNix.Graphic;
   using DalvaNix.Gui.Reflection;

   [AttribInfo(AttribInfo.Options.NoAttribs)]
   public class TabButton : Button
   {
      /// <summary>
      /// Selected-state regions of the background texture. These static fields are not readonly, so
      /// a change applies to tabs updated afterwards.
      /// </summary>
      public static FloatRectangle SelectedGfxRect = FloatRectangle.CreateRelativeRect(177, 109, 78, 18);
      public static FloatRectangle SelectedMouseOverGfxRect = FloatRectangle.CreateRelativeRect(177, 133, 78, 18);
      public static FloatRectangle SelectedLeftBorderGfxRect = FloatRectangle.CreateRelativeRect(61, 31, 2, 28);
      public static FloatRectangle SelectedRightBorderGfxRect = FloatRectangle.CreateRelativeRect(64, 31, 2, 28);
      public static FloatRectangle SelectedTopBorderGfxRect = FloatRectangle.CreateRelativeRect(0, 95, 126, 2);

      /// <summary>
      /// Deselected counterparts, applied by UpdateVisibility when Selected is false.
      /// </summary>
      public static FloatRectangle DeSelectedGfxRect = FloatRectangle.CreateRelativeRect(99, 133, 76, 14);
      public static FloatRectangle DeSelectedMouseOverGfxRect = FloatRectangle.CreateRelativeRect(177, 153, 76, 14);
      public static FloatRectangle DeSelectedLeftBorderGfxRect = FloatRectangle.CreateRelativeRect(68, 31, 2, 23);
      public static FloatRectangle DeSelectedRightBorderGfxRect = FloatRectangle.CreateRelativeRect(72, 31, 2, 23);
      public static FloatRectangle DeSelectedTopBorderGfxRect = FloatRectangle.CreateRelativeRect(129, 129, 126, 2);


      /// <summary>
      /// A zero bottom width reserves no bottom edge. selected defaults to false, so the final call
      /// gives a new tab the deselected images.
      /// </summary>
      public TabButton(LayoutContainer parent, string text, int left, int top, int right, int bottom)
         : base(parent, text, left, top, right, bottom)
      {
         this.Border.Left = 2;
         this.Border.Top = 2;
         this.Border.Right = 2;
         this.Border.Bottom = 0;

         this.Border.LeftTexture.Texture = BackgroundTexture;
         this.Border.TopTexture.Texture = BackgroundTexture;
         this.Border.RightTexture.Texture = BackgroundTexture;
         this.Border.BottomTexture.Texture = BackgroundTexture;

         this.UpdateVisibility();
      }

      /// <summary>
      /// Default 100 by 20 area with empty text; TabPage creates its buttons this way and then sets
      /// the height.
      /// </summary>
      public TabButton(LayoutContainer parent)
         : this(parent, "", 0, 0, 100, 20)
      {
      }


      public bool Selected
      {
         get
         {
            return selected;
         }
         set
         {
            // Only an actual change reapplies the images.
            if (selected == value) return;

            selected = value;
            UpdateVisibility();
         }
      }

      private bool selected;


      protected void UpdateVisibility()
      {
         if (selected == true)
         {
            // The bottom border texture never gets a source rectangle here, which matches its zero
            // width.
            this.Border.LeftTexture.NormalSourceRectangle = 
               Border.LeftTexture.MouseOverSourceRectangle = 
               TabButton.SelectedLeftBorderGfxRect;

            this.Border.RightTexture.NormalSourceRectangle = 
               this.Border.RightTexture.MouseOverSourceRectangle = 
               TabButton.SelectedRightBorderGfxRect;
            
            this.Border.TopTexture.NormalSourceRectangle =  
               this.Border.TopTexture.MouseOverSourceRectangle = 
               TabButton.SelectedTopBorderGfxRect;

           
            // Hover and pressed share one image, so pressing a tab shows no separate image.
            this.MouseOverSourceRectangle =
               this.PressedSourceRectangle =
               TabButton.SelectedMouseOverGfxRect;

            this.GrayedOutSourceRectangle =
            this.NormalSourceRectangle =
               TabButton.SelectedGfxRect;
         }
         else
         {
            this.Border.LeftTexture.NormalSourceRectangle = this.Border.LeftTexture.MouseOverSourceRectangle = TabButton.DeSelectedLeftBorderGfxRect;
            this.Border.RightTexture.NormalSourceRectangle = this.Border.RightTexture.MouseOverSourceRectangle = TabButton.DeSelectedRightBorderGfxRect;
            this.Border.TopTexture.NormalSourceRectangle = this.Border.TopTexture.MouseOverSourceRectangle = TabButton.DeSelectedTopBorderGfxRect;

            this.PressedSourceRectangle = this.MouseOverSourceRectangle = TabButton.DeSelectedMouseOverGfxRect;
            this.NormalSourceRectangle = this.GrayedOutSourceRectangle = TabButton.DeSelectedGfxRect;
         }
      }
   }
}
