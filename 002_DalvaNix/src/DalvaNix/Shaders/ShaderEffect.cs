using DalvaNix.ShaderGeneration;

namespace DalvaNix.Shaders
{
    /// <summary>
    /// A shader effect: the GLSL vertex and fragment source generated for one combination of modes.
    /// Compiling them on the graphics card is the renderer's part.
    /// </summary>
    public class ShaderEffect
    {
        public enum RenderMode { Simple, NormalMapping, ReflectionWithNormalMap, WaterWaves, WaterWavesSimple }

        public enum TransformType
        {
            FixedFunctionWay, WorldMatrix, Instancing, PreScreenConstructCubeCoords, PreScreenPassPosAndCoords,
            PostScreenDownsample, PostScreenBlurHorizontal, PostScreenBlurVertical, PostScreenUpsample, PostScreenPrepareRect
        }

        public enum MaterialMode { Specular, DiffuseSpecular }

        public enum ExtraMode
        {
            DoNotUseShadowMaps, DoNotUseFog, UseFogRectangle, UseCloudTexture, UseVertexColor, OverwriteAlphaFromAlphaTexture
        }

        public readonly string VertexShaderSource;
        public readonly string FragmentShaderSource;

        public ShaderEffect(RenderMode renderMode, TransformType transformType, MaterialMode materialMode, params ExtraMode[] extraModes)
        {
            string[] sources = new ShaderGenerator(renderMode, transformType, materialMode, extraModes).GenerateShaders();
            VertexShaderSource = sources[0];
            FragmentShaderSource = sources[1];
        }
    }
}
