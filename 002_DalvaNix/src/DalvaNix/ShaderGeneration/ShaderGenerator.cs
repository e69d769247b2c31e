/*
 * Builds the source of a vertex and a fragment shader for one combination of render, transform,
 * material and extra modes, choosing a water fragment shader for either water render mode.
 * Uniforms and varyings are recorded in one shared list as they are added, keyed by name, and are
 * later emitted as declaration text filtered by qualifier.
 */
using System.Collections.Generic;
using System.Text;
using DalvaNix.Shaders;

namespace DalvaNix.ShaderGeneration
{
    partial class ShaderGenerator
    {
        // The uniforms and varyings declared so far; VariableType holds the storage qualifier with the type.
        readonly List<ShaderVariable> shaderVariables = new List<ShaderVariable>();
        readonly ShaderEffect.RenderMode renderMode;
        readonly ShaderEffect.TransformType transformType;
        readonly ShaderEffect.MaterialMode materialMode;
        readonly List<ShaderEffect.ExtraMode> extraModes;

        internal ShaderGenerator(ShaderEffect.RenderMode renderMode, ShaderEffect.TransformType transformType,
            ShaderEffect.MaterialMode materialMode, IEnumerable<ShaderEffect.ExtraMode> extraModes)
        {
            this.renderMode = renderMode;
            this.transformType = transformType;
            this.materialMode = materialMode;
            // Copies the sequence, so later changes to the caller's collection do not affect this
            // generator.
            this.extraModes = new List<ShaderEffect.ExtraMode>(extraModes);
        }

        /// <summary>
        /// The vertex and the fragment shader source. The vertex shader runs first, so the fragment
        /// shader is declared with the varyings (and uniforms) the vertex shader declared.
        /// </summary>
        internal string[] GenerateShaders()
        {
            // Generated before either fragment shader so that the shared variable list already
            // holds its declarations.
            string vertexShader = GenerateVertexShader();
            bool water = renderMode == ShaderEffect.RenderMode.WaterWaves || renderMode == ShaderEffect.RenderMode.WaterWavesSimple;
            return new[] { vertexShader, water ? GenerateWaterFragmentShader() : GetFragmentShaderCode() };
        }

        void AddUniform(string type, string name)
        {
            Add(new ShaderVariable("uniform " + type, name));
        }

        void AddUniformWithDefault(string type, string name, string value)
        {
            Add(new ShaderVariable("uniform " + type, name, value));
        }

        void AddVarying(string type, string name)
        {
            Add(new ShaderVariable("varying " + type, name));
        }

        /// <summary>
        /// Duplicates are matched by name only, and the first declaration wins: AddUniform("float",
        /// "t") followed by AddVarying("vec2", "t") keeps "uniform float t".
        /// </summary>
        void Add(ShaderVariable variable)
        {
            foreach (ShaderVariable declared in shaderVariables)
                if (declared.Name == variable.Name)
                    return;
            shaderVariables.Add(variable);
        }

        string GetUniformDeclarations()
        {
            return GetDeclarations("uniform ");
        }

        string GetVaryingDeclarations()
        {
            return GetDeclarations("varying ");
        }

        /// <summary>
        /// Emits the matches in insertion order, one per line, so a uniform float "time" with value
        /// "1.0" becomes "uniform float time = 1.0;\n". If nothing matches, it returns an empty
        /// string.
        /// </summary>
        string GetDeclarations(string qualifier)
        {
            var declarations = new StringBuilder();
            foreach (ShaderVariable variable in shaderVariables)
                if (variable.VariableType.StartsWith(qualifier))
                    declarations.Append(variable.VariableType + " " + variable.Name +
                        (variable.Value == null ? "" : " = " + variable.Value) + ";\n");
            return declarations.ToString();
        }
    }
}
