/*
 * Builds the source of a fragment shader as one string. GetFragmentShaderCode opens main, appends
 * a fixed run of decoded lines, and lets AddFogCode write the ending before the closing brace. It
 * then puts the uniform and varying declarations in front of the body. AddUniform and
 * AddUniformWithDefault are called while the body is being built. The lines that are chosen depend
 * on two class fields, extraModes and transformType. ShaderVariable holds a type, a name and an
 * optional value string.
 */
using System;

using DalvaNix.Shaders;
using TyrqCaCTyrqCavKX3l;

namespace DalvaNix.ShaderGeneration
{
    partial class ShaderGenerator
    {
        /// <summary>
        /// Unless extraModes contains DoNotUseFog, this registers a uniform with a default value
        /// and appends two decoded lines; otherwise it appends one decoded line. The parameter is a
        /// local string reference, so callers must take the returned value, as
        /// GetFragmentShaderCode does.
        /// </summary>
        string AddFogCode(string fragmentShaderSource)
        {
            if (!extraModes.Contains(ShaderEffect.ExtraMode.DoNotUseFog))
            {
                AddUniformWithDefault(StringDecoder.Decode("dgBlAGMANAA="),
                    StringDecoder.Decode("ZgBvAGcAQwBvAGwAbwByAA=="),
                    StringDecoder.Decode("dgBlAGMANAAoADAALgAxADQAMAAsACAAMAAuADEAMgA1ACwAIAAwAC4AMQAwADUALAAgADEALgAwACkA"));
                fragmentShaderSource +=
                    StringDecoder.Decode("IAAgAGcAbABfAEYAcgBhAGcAQwBvAGwAbwByAC4AcgBnAGIAIAA9ACAAbQBpAHgAKAByAGUAdABDAG8AbABvAHIALgByAGcAYgAsACAAZgBvAGcAQwBvAGwAbwByAC4AcgBnAGIALAAgAGYAbwBnAEYAYQBjAHQAbwByACkAOwAKAA==");
                fragmentShaderSource +=
                    StringDecoder.Decode("IAAgAGcAbABfAEYAcgBhAGcAQwBvAGwAbwByAC4AYQAgAD0AIAByAGUAdABDAG8AbABvAHIALgBhADsACgA=");
            }
            else
            {
                fragmentShaderSource +=
                    StringDecoder.Decode("IAAgAGcAbABfAEYAcgBhAGcAQwBvAGwAbwByACAAPQAgAHIAZQB0AEMAbwBsAG8AcgA7AAoA");
            }
            return fragmentShaderSource;
        }

        string GetFragmentShaderCode()
        {
            string content = "";
            content += "void main()\n{\n";
            // These two uniforms are registered for every transform type, before any body line is
            // appended.
            AddUniform(StringDecoder.Decode("cwBhAG0AcABsAGUAcgAyAEQA"),
                StringDecoder.Decode("ZABpAGYAZgB1AHMAZQBUAGUAeAB0AHUAcgBlAFMAYQBtAHAAbABlAHIA"));
            AddUniform(StringDecoder.Decode("ZgBsAG8AYQB0AA=="),
                StringDecoder.Decode("dABpAG0AZQByAA=="));
            // Each decoded string is appended exactly as decoded, and the order of these appends
            // is the order of the lines in the generated shader.
            content += StringDecoder.Decode("IAAgAHYAZQBjADIAIAB0AGUAeABDAG8AbwByAGQAIAA9ACAAZwBsAF8AVABlAHgAQwBvAG8AcgBkAFsAMABdAC4AeAB5ADsACgA=");
            // Only the Instancing transform type takes unitColor from gl_Color inside main().
            // Every other transform type goes through AddUniform instead.
            if (transformType != ShaderEffect.TransformType.Instancing)
            {
                AddUniform(StringDecoder.Decode("dgBlAGMANAA="),
                    StringDecoder.Decode("dQBuAGkAdABDAG8AbABvAHIA"));
            }
            else
            {
                content += "  vec4 unitColor= gl_Color;\n";
            }
            content += StringDecoder.Decode("IAAgAHQAZQB4AEMAbwBvAHIAZAAuAHkAIAAqAD0AIAAwAC4ANQAgAC8AIAB1AG4AaQB0AEMAbwBsAG8AcgAuAGEAOwAKAA==");
            content += StringDecoder.Decode("IAAgAGYAbABvAGEAdAAgAHMAdABpAG0AZQByAD0AIABzAGkAbgAoAHQAaQBtAGUAcgApADsACgA=");
            content += StringDecoder.Decode("IAAgAHQAZQB4AEMAbwBvAHIAZAAuAHkAIAAtAD0AIABzAGkAbgAoAHQAaQBtAGUAcgApADsACgA=");
            content += StringDecoder.Decode("IAAgAHYAZQBjADQAIABkAGkAZgBmAHUAcwBlAFQAZQB4AHQAdQByAGUAMQAgAD0AIAB0AGUAeAB0AHUAcgBlADIARAAoAGQAaQBmAGYAdQBzAGUAVABlAHgAdAB1AHIAZQBTAGEAbQBwAGwAZQByACwAIAB0AGUAeABDAG8AbwByAGQAKQA7AAoA");
            content += StringDecoder.Decode("IAAgAHQAZQB4AEMAbwBvAHIAZAAuAHkAIAAtAD0AIABzAGkAbgAoAHQAaQBtAGUAcgAgACsAIAAwAC4AMwApACAALQAgAHMAaQBuACgAdABpAG0AZQByACkAOwAKAA==");
            content += StringDecoder.Decode("IAAgAHYAZQBjADQAIABkAGkAZgBmAHUAcwBlAFQAZQB4AHQAdQByAGUAMgAgAD0AIAB0AGUAeAB0AHUAcgBlADIARAAoAGQAaQBmAGYAdQBzAGUAVABlAHgAdAB1AHIAZQBTAGEAbQBwAGwAZQByACwAIAB0AGUAeABDAG8AbwByAGQAKQA7AAoA");
            content += StringDecoder.Decode("IAAgAHYAZQBjADQAIAByAGUAdABDAG8AbABvAHIAOwAKAA==");
            content += StringDecoder.Decode("IAAgAHIAZQB0AEMAbwBsAG8AcgAuAHIAZwBiACAAPQAgACgAZABpAGYAZgB1AHMAZQBUAGUAeAB0AHUAcgBlADEAIAArACAAZABpAGYAZgB1AHMAZQBUAGUAeAB0AHUAcgBlADIAKQAuAHIAZwBiACAALwAgADIALgAwAA==");
            content += StringDecoder.Decode("IAAgACAAIAAqACAAdQBuAGkAdABDAG8AbABvAHIALgByAGcAYgA7AAoA");
            content += StringDecoder.Decode("IAAgAHIAZQB0AEMAbwBsAG8AcgAuAGEAIAA9ACAAKABkAGkAZgBmAHUAcwBlAFQAZQB4AHQAdQByAGUAMQAuAHIAIAArACAAZABpAGYAZgB1AHMAZQBUAGUAeAB0AHUAcgBlADIALgByACAAKwAgADAALgAxACkAIAAqAAoAMAAuADUAIAAqACAAZwBsAF8AVABlAHgAQwBvAG8AcgBkAFsAMABdAC4AeQAgACoAIABnAGwAXwBUAGUAeABDAG8AbwByAGQAWwAwAF0ALgB5ADsACgA=");
            // AddFogCode has to run after the last body line and before the closing brace, because
            // it only appends to the end of content.
            content = AddFogCode(content);
            content += "}\n";

            // The prefixes are evaluated only after the body and every AddUniform call above have run.
            // They are joined ahead of the body with a newline after each one.
            content = GetUniformDeclarations() + "\n" +
                        GetVaryingDeclarations() + "\n" + content;

            return content;
        }

        /// <summary>
        /// Holds one shader variable as three strings; Value stays null when the two-argument
        /// constructor is used.
        /// </summary>
        public class ShaderVariable
        {
            public string VariableType;
            public string Name;
            public string Value;

            public ShaderVariable(string setType, string setName)
            {
                VariableType = setType;
                Name = setName;
                Value = null;
            }

            /// <summary>
            /// Stores the value string exactly as given, with no check of its content.
            /// </summary>
            public ShaderVariable(string setType, string setName, string setValue)
            {
                VariableType = setType;
                Name = setName;
                Value = setValue;
            }
        }
    }
}
