namespace DalvaNix.ShaderGeneration {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Permissions;
    using System.Security.Policy;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using DalvaNix.OpenGL;

    internal partial class ShaderGenerator {
        public string GenerateWaterVertexShader() {
            if (GLEx.onlyUseSM20) {
                return GenerateWaterVertexShaderSM20();
            }
            AddUniform(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dABpAG0AZQByAA=="));
            string a = "";
            AddUniformWithDefault(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dwBhAHQAZQByAFcAYQB2AGUASABlAGkAZwBoAHQA"), ShaderStrings.Decoder.Decode("MQAuADAA"));
            AddUniformWithDefault(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dwBhAHQAZQByAFcAYQB2AGUAUwBwAGUAZQBkAA=="), ShaderStrings.Decoder.Decode("MQAuADAA"));
            a += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUARgByAGUAcQAgAD0AIAB2AGUAYwA0ACgAMAAuADcANQAsACAAMAAuADkANQAsACAAMAAuADgAMAAsACAAMAAuADYANQApADsACgA=");
            a += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUAQQBtAHAAIAA9ACAAdgBlAGMANAAoADAALgAwADUALAAgADAALgAwADQALAAgADAALgAwADYANQAsACAAMAAuADAANwAyACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUAUABoAGEAcwBlACAAPQAgAHYAZQBjADQAKAAwAC4ANwA1ACwAIAAwAC4ANgA1ACwAIAAwAC4ANAA1ACwAIAAxAC4AMgAxACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUARABpAHIAWAAgAD0AIAB2AGUAYwA0ACgALQAxAC4AMAAsACAALQAwAC4ANwAsACAAMAAuADEAOAAsACAAMAAuADEANgApADsACgA=");
            a += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUARABpAHIAWQAgAD0AIAB2AGUAYwA0ACgAMAAuADAALAAgADAALgA3ACwAIAAtADAALgAwADQALAAgAC0AMAAuADMAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("CgA=");
            a += ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0ACAAZQB2AGEAbAB1AGEAdABlAFcAYQB2AGUAKABmAGwAbwBhAHQAIABmAHIAZQBxACwAIABmAGwAbwBhAHQAIABhAG0AcAAsACAAZgBsAG8AYQB0ACAAcABoAGEAcwBlACwAIAAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIABkAGkAcgAsACAAdgBlAGMAMgAgAHAAbwBzACwAIABmAGwAbwBhAHQAIAB0ACkACgA=");
            a += ShaderStrings.Decoder.Decode("ewAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHIAZQB0AHUAcgBuACAAdwBhAHQAZQByAFcAYQB2AGUASABlAGkAZwBoAHQAIAAqACAAYQBtAHAAIAAqACAAcwBpAG4AKABkAG8AdAAoAGQAaQByACwAIABwAG8AcwApACAAKgAgAGYAcgBlAHEAIAArACAAdAAgACoAIABwAGgAYQBzAGUAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("fQAKAA==");
            a += ShaderStrings.Decoder.Decode("LwAvACAAZABlAHIAaQB2AGEAdABpAHYAZQAgAG8AZgAgAHcAYQB2AGUAIABmAHUAbgBjAHQAaQBvAG4ACgA=");
            a += ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0ACAAZQB2AGEAbAB1AGEAdABlAFcAYQB2AGUARABlAHIAaQB2ACgAZgBsAG8AYQB0ACAAZgByAGUAcQAsACAAZgBsAG8AYQB0ACAAYQBtAHAALAAgAGYAbABvAGEAdAAgAHAAaABhAHMAZQAsACAACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIABkAGkAcgAsACAAdgBlAGMAMgAgAHAAbwBzACwAIABmAGwAbwBhAHQAIAB0ACkACgA=");
            a += ShaderStrings.Decoder.Decode("ewAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHIAZQB0AHUAcgBuACAAZgByAGUAcQAgACoAIABhAG0AcAAgACoAIABjAG8AcwAoAGQAbwB0ACgAZABpAHIALAAgAHAAbwBzACkAKgBmAHIAZQBxACAAKwAgAHQAIAAqACAAcABoAGEAcwBlACAAKgAgAHcAYQB0AGUAcgBXAGEAdgBlAFMAcABlAGUAZAApADsACgA=");
            a += ShaderStrings.Decoder.Decode("fQAKAA==");
            a += ShaderStrings.Decoder.Decode("dgBvAGkAZAAgAG0AYQBpAG4AKAApAAoAewAKAA==");
            AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("dgBpAGUAdwBQAHIAbwBqAA=="));
            AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("dwBvAHIAbABkAA=="));
            if (renderMode == DalvaNix.Shaders.ShaderEffect.RenderMode.WaterWaves) {
                AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("cAByAG8AagBUAGUAeABUAHIAYQBuAHMAZgBvAHIAbQA="));
            }
            if (!extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.DoNotUseShadowMaps)) {
                AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("dwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA="));
            } else if (extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.UseCloudTexture)) {
                AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("dwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA="));
            } else {
                a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADQAIAB3AG8AcgBsAGQAVgBlAHIAdABlAHgAUABvAHMAaQB0AGkAbwBuADsACgA=");
            }
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADQAIAB3AGEAdgBlAF8AcABvAHMAIAA9ACAAZwBsAF8AVgBlAHIAdABlAHgAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAHcAYQB0AGUAcgBBAGwAcABoAGEAIAA9ACAAdwBhAHYAZQBfAHAAbwBzAC4AegA7AAoA");
            AddUniform(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dwBhAHQAZQByAEgAZQBpAGcAaAB0AA=="));
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAA9ACAAdwBhAHQAZQByAEgAZQBpAGcAaAB0ACAAKwAgADAALgAzADUAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGQAZAB4ACAAPQAgADAALgAwACwAIABkAGQAeQAgAD0AIAAwAC4AMAA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIAB3AGEAdgBlAEQAaQByACAAPQAgAHYAZQBjADIAKAB3AGEAdgBlAEQAaQByAFgALgB4ACwAIAB3AGEAdgBlAEQAaQByAFkALgB4ACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHgALAAgAHcAYQB2AGUAQQBtAHAALgB4ACwAIAAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHgALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB5ACwAIAB3AGEAdgBlAEEAbQBwAC4AeQAsACAACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHkALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUARABpAHIAIAA9ACAAdgBlAGMAMgAoAHcAYQB2AGUARABpAHIAWAAuAHkALAAgAHcAYQB2AGUARABpAHIAWQAuAHkAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHkALAAgAHcAYQB2AGUAQQBtAHAALgB5ACwAIAAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHkALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB5ACwAIAB3AGEAdgBlAEEAbQBwAC4AeQAsACAACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHkALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUARABpAHIAIAA9ACAAdgBlAGMAMgAoAHcAYQB2AGUARABpAHIAWAAuAHoALAAgAHcAYQB2AGUARABpAHIAWQAuAHoAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHoALAAgAHcAYQB2AGUAQQBtAHAALgB6ACwAIAAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHoALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB6ACwAIAB3AGEAdgBlAEEAbQBwAC4AegAsACAACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHoALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUARABpAHIAIAA9ACAAdgBlAGMAMgAoAHcAYQB2AGUARABpAHIAWAAuAHcALAAgAHcAYQB2AGUARABpAHIAWQAuAHcAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHcALAAgAHcAYQB2AGUAQQBtAHAALgB3ACwAIAAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHcALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB3ACwAIAB3AGEAdgBlAEEAbQBwAC4AdwAsACAACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHcALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            if (renderMode == DalvaNix.Shaders.ShaderEffect.RenderMode.WaterWaves) {
                AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("cAByAG8AagBUAGUAeABDAG8AbwByAGQA"));
                a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADQAIABwAHIAbwBqAFQAZQB4AFAAbwBzACAAPQAgAHAAcgBvAGoAVABlAHgAVAByAGEAbgBzAGYAbwByAG0AIAAqACAAdwBhAHYAZQBfAHAAbwBzADsACgA=");
                a += ShaderStrings.Decoder.Decode("IAAgAHAAcgBvAGoAVABlAHgAQwBvAG8AcgBkACAAPQAKAA==");
                a += ShaderStrings.Decoder.Decode("IAAgAAkAdgBlAGMANAAoAHAAcgBvAGoAVABlAHgAUABvAHMALgB4ACwAIABwAHIAbwBqAFQAZQB4AFAAbwBzAC4AeQAsACAAMAAuADAALAAgAHAAcgBvAGoAVABlAHgAUABvAHMALgB3ACkAOwAKAA==");
            }
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABUACAAPQAgAHYAZQBjADMAKAAxAC4AMAAsACAAZABkAHkALAAgADAALgAwACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABOACAAPQAgAHYAZQBjADMAKAAtAGQAZAB4ACwAIAAtAGQAZAB5ACwAIAAtADEALgAwACkAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABCACAAPQAgAGMAcgBvAHMAcwAoAFQALAAgAE4AKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4AIAA9ACAAdwBvAHIAbABkACAAKgAgAHcAYQB2AGUAXwBwAG8AcwA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIAB2AGkAZQB3AFAAcgBvAGoAIAAqACAAdwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA7AAoA");
            AddUniform(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("YwBhAG0AZQByAGEAUABvAHMA"));
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABlAHkAZQBWAGUAYwAgAD0AIABuAG8AcgBtAGEAbABpAHoAZQAoAGMAYQBtAGUAcgBhAFAAbwBzACAALQAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4ALgB4AHkAegApADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAVABvAFQAYQBuAGcAZQBuAHQAUwBwAGEAYwBlADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAwAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAIAAqACAAdgBlAGMANAAoAEIALAAgADEALgAwACkAKQAuAHgAeQB6ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAxAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAIAAqACAAdgBlAGMANAAoAFQALAAgADEALgAwACkAKQAuAHgAeQB6ADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAyAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAIAAqACAAdgBlAGMANAAoAE4ALAAgADEALgAwACkAKQAuAHgAeQB6ADsACgA=");
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("dgBpAGUAdwBWAGUAYwA="));
            a += ShaderStrings.Decoder.Decode("IAAgAHYAaQBlAHcAVgBlAGMAIAA9ACAAZQB5AGUAVgBlAGMAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");
            AddUniform(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("bABpAGcAaAB0AEQAaQByAA=="));
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("bABpAGcAaAB0AFYAZQBjAA=="));
            a += ShaderStrings.Decoder.Decode("IAAgAGwAaQBnAGgAdABWAGUAYwAgAD0AIABsAGkAZwBoAHQARABpAHIAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("YgB1AG0AcABDAG8AbwByAGQAMQBfADIA"));
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("YgB1AG0AcABDAG8AbwByAGQAMwBfAGEAbgBkAF8AYQBsAHAAaABhAF8AYQBuAGQAXwBmAG8AZwA="));
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIABiAHUAbQBwAFMAcABlAGUAZAAgAD0AIAB2AGUAYwAyACgALQAwAC4AMAAxADcANQAsACAAMAAuADAAMAA3ADUAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIAB0AGkAbQBlACAAPQAgAHQAaQBtAGUAcgAgACoAIABiAHUAbQBwAFMAcABlAGUAZAA7AC8ALwAgAG0AbwBkACgAdABpAG0AZQByACAAKgAgAGIAdQBtAHAAUwBwAGUAZQBkACwAIAAxADAAMAAuADAAKQA7AAoA");
            a += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADEAXwAyAC4AeAB5ACAAPQAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMAAuAHgAeQAgACsAIAB0AGkAbQBlADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADEAXwAyAC4AegB3ACAAPQAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMAAuAHgAeQAgACoAIAAyAC4AMAAgACsAIAB0AGkAbQBlACAAKgAgADQALgAwADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB4AHkAIAA9ACAAZwBsAF8ATQB1AGwAdABpAFQAZQB4AEMAbwBvAHIAZAAwAC4AeAB5ACAAKgAgADQALgAwACAAKwAgAHQAaQBtAGUAIAAqACAAOAAuADAAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB6ACAAPQAgAHcAYQB0AGUAcgBBAGwAcABoAGEAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGYAbwBnAFMAdABhAHIAdAAgAD0AIAAyADUALgAwADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGYAbwBnAEUAbgBkACAAPQAgADUAMAAuADAAOwAKAA==");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGQAaQBzAHQAYQBuAGMAZQBUAG8AQwBhAG0AZQByAGEAIAA9ACAAbABlAG4AZwB0AGgAKABjAGEAbQBlAHIAYQBQAG8AcwAtAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4ALgB4AHkAegApADsACgA=");
            a += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAHoAZgBhAGMAdABvAHIAIAA9ACAAbQBhAHgAKAAwAC4AMAAsACAAKABkAGkAcwB0AGEAbgBjAGUAVABvAEMAYQBtAGUAcgBhACAALQAgAGYAbwBnAFMAdABhAHIAdAApACAALwAgACgAZgBvAGcARQBuAGQAIAAtACAAZgBvAGcAUwB0AGEAcgB0ACkAKQA7AAoA");
            if (extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.UseFogRectangle)) {
                AddUniformWithDefault(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("ZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUA"), ShaderStrings.Decoder.Decode("dgBlAGMANAAoADAALgAwACwAIAAwAC4AMAAsACAAMQAyADgALgAwACwAIAAxADIAOAAuADAAKQA="));
                a += ShaderStrings.Decoder.Decode("IAAgAGkAZgAgACgAZwBsAF8AVgBlAHIAdABlAHgALgB4ACAALQAgAGYAbwBnAFIAZQBjAHQAYQBuAGcAbABlAC4AeAAgADwAPQAgADAALgAwACAAfAB8AAoA");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB5ACAAPAA9ACAAMAAuADAAIAB8AHwACgA=");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHgAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB6ACAAPgA9ACAALQAzAC4AMAAgAHwAfAAKAA==");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB3ACAAPgA9ACAALQAzAC4AMAApAAoA");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIAB6AGYAYQBjAHQAbwByACAAPQAgADEALgAwADsACgA=");
                a += ShaderStrings.Decoder.Decode("IAAgAGUAbABzAGUAIABpAGYAIAAoAGcAbABfAFYAZQByAHQAZQB4AC4AeAAgAC0AIABmAG8AZwBSAGUAYwB0AGEAbgBnAGwAZQAuAHgAIAA8AD0AIAAxAC4AMAAgAHwAfAAKAA==");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB5ACAAPAA9ACAAMQAuADAAIAB8AHwACgA=");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHgAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB6ACAAPgA9ACAALQA0AC4AMAAgAHwAfAAKAA==");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB3ACAAPgA9ACAALQA0AC4AMAApAAoA");
                a += ShaderStrings.Decoder.Decode("IAAgAHsACgA=");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIAB6AGYAYQBjAHQAbwByACAAKwA9ACAAMAAuADMANgA7AAoA");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIABpAGYAIAAoAHoAZgBhAGMAdABvAHIAIAA+ACAAMQAuADAAKQAKAA==");
                a += ShaderStrings.Decoder.Decode("IAAgACAAIAAgACAAegBmAGEAYwB0AG8AcgAgAD0AIAAxAC4AMAA7AAoA");
                a += ShaderStrings.Decoder.Decode("IAAgAH0ACgA=");
            }
            a += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB3ACAAPQAgAHoAZgBhAGMAdABvAHIAOwAKAA==");
            if (!extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.DoNotUseShadowMaps)) {
                AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("cwBoAGEAZABvAHcATQBhAHQAcgBpAHgA"));
                a += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4AIAA9ACAAcwBoAGEAZABvAHcATQBhAHQAcgBpAHgAIAAqACAAdwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA7AAoA");
            }
            a += ShaderStrings.Decoder.Decode("fQAKAA==");
            a = GetUniformDeclarations() + ShaderStrings.Decoder.Decode("CgA=") + GetVaryingDeclarations() + ShaderStrings.Decoder.Decode("CgA=") + a;
            return a;
        }
    }
}
