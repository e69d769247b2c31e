namespace DalvaNix.Graphic
{
    /// <summary>
    /// How a mesh's surface is drawn: its diffuse colour, white unless set.
    /// </summary>
    public class Material
    {
        public Color diffuseColor = Color.White;
    }
}
