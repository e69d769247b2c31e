/*
 * Builds vertex shader source text piece by piece. Unless the onlyUseSM20 flag hands the job to a
 * separate generator, it registers uniforms and varyings through the generator's Add methods while
 * appending decoded fragments to a local body string. renderMode and extraModes decide which extra
 * registrations and fragments are included. At the end, the uniform and varying declaration text
 * is placed in front of the body and the whole string is returned.
 */
namespace DalvaNix.ShaderGeneration {
    using DalvaNix.OpenGL;

    internal partial class ShaderGenerator {
        /// <summary>
        /// Returns the finished shader text. The declaration text is fetched only once, at the end,
        /// after every Add call this method makes. The body string itself never contains
        /// declarations; it holds only the appended fragments, in the order they were appended.
        /// </summary>
        public string GenerateWaterVertexShader() {
            // When onlyUseSM20 is set, the whole job goes to GenerateWaterVertexShaderSM20 and
            // returns at once. None of the registrations or fragments below happen on that path.
            if (GLEx.onlyUseSM20) {
                return GenerateWaterVertexShaderSM20();
            }
            // Registration begins before the body string exists. This is harmless because no
            // declaration is written inline: all of them are joined in front of the body in the
            // final step.
            AddUniform(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dABpAG0AZQByAA=="));
            // Each later += appends one decoded fragment to the end. The generated text keeps
            // exactly this sequence, so moving an append moves that text in the output.
            string code = "";
            // This registration goes through AddUniformWithDefault, which takes a third decoded
            // argument that the plain AddUniform calls do not take.
            AddUniformWithDefault(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dwBhAHQAZQByAFcAYQB2AGUASABlAGkAZwBoAHQA"), ShaderStrings.Decoder.Decode("MQAuADAA"));
            AddUniformWithDefault(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dwBhAHQAZQByAFcAYQB2AGUAUwBwAGUAZQBkAA=="), ShaderStrings.Decoder.Decode("MQAuADAA"));
            // From here to the next registrations, fragments are appended for every mode that
            // reaches this path.
            code += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUARgByAGUAcQAgAD0AIAB2AGUAYwA0ACgAMAAuADcANQAsACAAMAAuADkANQAsACAAMAAuADgAMAAsACAAMAAuADYANQApADsACgA=");
            code += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUAQQBtAHAAIAA9ACAAdgBlAGMANAAoADAALgAwADUALAAgADAALgAwADQALAAgADAALgAwADYANQAsACAAMAAuADAANwAyACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUAUABoAGEAcwBlACAAPQAgAHYAZQBjADQAKAAwAC4ANwA1ACwAIAAwAC4ANgA1ACwAIAAwAC4ANAA1ACwAIAAxAC4AMgAxACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUARABpAHIAWAAgAD0AIAB2AGUAYwA0ACgALQAxAC4AMAAsACAALQAwAC4ANwAsACAAMAAuADEAOAAsACAAMAAuADEANgApADsACgA=");
            code += ShaderStrings.Decoder.Decode("dgBlAGMANAAgAHcAYQB2AGUARABpAHIAWQAgAD0AIAB2AGUAYwA0ACgAMAAuADAALAAgADAALgA3ACwAIAAtADAALgAwADQALAAgAC0AMAAuADMAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("CgA=");
            code += ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0ACAAZQB2AGEAbAB1AGEAdABlAFcAYQB2AGUAKABmAGwAbwBhAHQAIABmAHIAZQBxACwAIABmAGwAbwBhAHQAIABhAG0AcAAsACAAZgBsAG8AYQB0ACAAcABoAGEAcwBlACwAIAAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIABkAGkAcgAsACAAdgBlAGMAMgAgAHAAbwBzACwAIABmAGwAbwBhAHQAIAB0ACkACgA=");
            code += ShaderStrings.Decoder.Decode("ewAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHIAZQB0AHUAcgBuACAAdwBhAHQAZQByAFcAYQB2AGUASABlAGkAZwBoAHQAIAAqACAAYQBtAHAAIAAqACAAcwBpAG4AKABkAG8AdAAoAGQAaQByACwAIABwAG8AcwApACAAKgAgAGYAcgBlAHEAIAArACAAdAAgACoAIABwAGgAYQBzAGUAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("fQAKAA==");
            code += ShaderStrings.Decoder.Decode("LwAvACAAZABlAHIAaQB2AGEAdABpAHYAZQAgAG8AZgAgAHcAYQB2AGUAIABmAHUAbgBjAHQAaQBvAG4ACgA=");
            code += ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0ACAAZQB2AGEAbAB1AGEAdABlAFcAYQB2AGUARABlAHIAaQB2ACgAZgBsAG8AYQB0ACAAZgByAGUAcQAsACAAZgBsAG8AYQB0ACAAYQBtAHAALAAgAGYAbABvAGEAdAAgAHAAaABhAHMAZQAsACAACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIABkAGkAcgAsACAAdgBlAGMAMgAgAHAAbwBzACwAIABmAGwAbwBhAHQAIAB0ACkACgA=");
            code += ShaderStrings.Decoder.Decode("ewAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHIAZQB0AHUAcgBuACAAZgByAGUAcQAgACoAIABhAG0AcAAgACoAIABjAG8AcwAoAGQAbwB0ACgAZABpAHIALAAgAHAAbwBzACkAKgBmAHIAZQBxACAAKwAgAHQAIAAqACAAcABoAGEAcwBlACAAKgAgAHcAYQB0AGUAcgBXAGEAdgBlAFMAcABlAGUAZAApADsACgA=");
            code += ShaderStrings.Decoder.Decode("fQAKAA==");
            code += ShaderStrings.Decoder.Decode("dgBvAGkAZAAgAG0AYQBpAG4AKAApAAoAewAKAA==");
            // These two uniforms are registered unconditionally, for every mode that gets past the
            // onlyUseSM20 check.
            AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("dgBpAGUAdwBQAHIAbwBqAA=="));
            AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("dwBvAHIAbABkAA=="));
            // Only the WaterWaves render mode registers this extra uniform. A later block guarded
            // by the same renderMode test adds a varying and fragments for the same mode, so check
            // both places when changing what WaterWaves emits.
            if (renderMode == DalvaNix.Shaders.ShaderEffect.RenderMode.WaterWaves) {
                AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("cAByAG8AagBUAGUAeABUAHIAYQBuAHMAZgBvAHIAbQA="));
            }
            // There are three cases. When shadow maps are in use, or when they are off but the
            // cloud texture is on, the same varying is registered with identical arguments. Only
            // when shadow maps are off and the cloud texture is unused is a body fragment appended
            // instead. Example: {DoNotUseShadowMaps} takes the last branch, and
            // {DoNotUseShadowMaps, UseCloudTexture} takes the middle one.
            if (!extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.DoNotUseShadowMaps)) {
                AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("dwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA="));
            } else if (extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.UseCloudTexture)) {
                AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("dwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA="));
            } else {
                code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADQAIAB3AG8AcgBsAGQAVgBlAHIAdABlAHgAUABvAHMAaQB0AGkAbwBuADsACgA=");
            }
            // These fragments, and the long run that follows, are appended whatever the modes are.
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADQAIAB3AGEAdgBlAF8AcABvAHMAIAA9ACAAZwBsAF8AVgBlAHIAdABlAHgAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAHcAYQB0AGUAcgBBAGwAcABoAGEAIAA9ACAAdwBhAHYAZQBfAHAAbwBzAC4AegA7AAoA");
            // A uniform can be registered in the middle of the body appends, because its
            // declaration still ends up in the prefix and not at this point in the text.
            AddUniform(ShaderStrings.Decoder.Decode("ZgBsAG8AYQB0AA=="), ShaderStrings.Decoder.Decode("dwBhAHQAZQByAEgAZQBpAGcAaAB0AA=="));
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAA9ACAAdwBhAHQAZQByAEgAZQBpAGcAaAB0ACAAKwAgADAALgAzADUAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGQAZAB4ACAAPQAgADAALgAwACwAIABkAGQAeQAgAD0AIAAwAC4AMAA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIAB3AGEAdgBlAEQAaQByACAAPQAgAHYAZQBjADIAKAB3AGEAdgBlAEQAaQByAFgALgB4ACwAIAB3AGEAdgBlAEQAaQByAFkALgB4ACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHgALAAgAHcAYQB2AGUAQQBtAHAALgB4ACwAIAAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHgALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB5ACwAIAB3AGEAdgBlAEEAbQBwAC4AeQAsACAACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHkALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUARABpAHIAIAA9ACAAdgBlAGMAMgAoAHcAYQB2AGUARABpAHIAWAAuAHkALAAgAHcAYQB2AGUARABpAHIAWQAuAHkAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHkALAAgAHcAYQB2AGUAQQBtAHAALgB5ACwAIAAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHkALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB5ACwAIAB3AGEAdgBlAEEAbQBwAC4AeQAsACAACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHkALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUARABpAHIAIAA9ACAAdgBlAGMAMgAoAHcAYQB2AGUARABpAHIAWAAuAHoALAAgAHcAYQB2AGUARABpAHIAWQAuAHoAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHoALAAgAHcAYQB2AGUAQQBtAHAALgB6ACwAIAAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHoALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB6ACwAIAB3AGEAdgBlAEEAbQBwAC4AegAsACAACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHoALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUARABpAHIAIAA9ACAAdgBlAGMAMgAoAHcAYQB2AGUARABpAHIAWAAuAHcALAAgAHcAYQB2AGUARABpAHIAWQAuAHcAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAYQB2AGUAXwBwAG8AcwAuAHoAIAArAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQAoAHcAYQB2AGUARgByAGUAcQAuAHcALAAgAHcAYQB2AGUAQQBtAHAALgB3ACwAIAAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHcALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZQByAGkAdgAgAD0AIABlAHYAYQBsAHUAYQB0AGUAVwBhAHYAZQBEAGUAcgBpAHYAKAB3AGEAdgBlAEYAcgBlAHEALgB3ACwAIAB3AGEAdgBlAEEAbQBwAC4AdwAsACAACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgACAAIAB3AGEAdgBlAFAAaABhAHMAZQAuAHcALAAgAHcAYQB2AGUARABpAHIALAAgAHcAYQB2AGUAXwBwAG8AcwAuAHgAeQAsACAAdABpAG0AZQByACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB4ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB4ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGQAZAB5ACAAKwA9ACAAZABlAHIAaQB2ACAAKgAgAHcAYQB2AGUARABpAHIALgB5ADsACgA=");
            // This is the same WaterWaves test as the earlier uniform registration. In that mode
            // only, a varying is registered and three fragments are appended here; in every other
            // mode, the body goes straight on to the unconditional fragments.
            if (renderMode == DalvaNix.Shaders.ShaderEffect.RenderMode.WaterWaves) {
                AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("cAByAG8AagBUAGUAeABDAG8AbwByAGQA"));
                code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADQAIABwAHIAbwBqAFQAZQB4AFAAbwBzACAAPQAgAHAAcgBvAGoAVABlAHgAVAByAGEAbgBzAGYAbwByAG0AIAAqACAAdwBhAHYAZQBfAHAAbwBzADsACgA=");
                code += ShaderStrings.Decoder.Decode("IAAgAHAAcgBvAGoAVABlAHgAQwBvAG8AcgBkACAAPQAKAA==");
                code += ShaderStrings.Decoder.Decode("IAAgAAkAdgBlAGMANAAoAHAAcgBvAGoAVABlAHgAUABvAHMALgB4ACwAIABwAHIAbwBqAFQAZQB4AFAAbwBzAC4AeQAsACAAMAAuADAALAAgAHAAcgBvAGoAVABlAHgAUABvAHMALgB3ACkAOwAKAA==");
            }
            // These fragments are unconditional again and appear in every output of this path.
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABUACAAPQAgAHYAZQBjADMAKAAxAC4AMAAsACAAZABkAHkALAAgADAALgAwACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABOACAAPQAgAHYAZQBjADMAKAAtAGQAZAB4ACwAIAAtAGQAZAB5ACwAIAAtADEALgAwACkAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABCACAAPQAgAGMAcgBvAHMAcwAoAFQALAAgAE4AKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4AIAA9ACAAdwBvAHIAbABkACAAKgAgAHcAYQB2AGUAXwBwAG8AcwA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIAB2AGkAZQB3AFAAcgBvAGoAIAAqACAAdwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA7AAoA");
            // Registrations and appends keep alternating from here on. Each registration only adds
            // to the declaration prefix; only the appends change the body.
            AddUniform(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("YwBhAG0AZQByAGEAUABvAHMA"));
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADMAIABlAHkAZQBWAGUAYwAgAD0AIABuAG8AcgBtAGEAbABpAHoAZQAoAGMAYQBtAGUAcgBhAFAAbwBzACAALQAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4ALgB4AHkAegApADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAVABvAFQAYQBuAGcAZQBuAHQAUwBwAGEAYwBlADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAwAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAIAAqACAAdgBlAGMANAAoAEIALAAgADEALgAwACkAKQAuAHgAeQB6ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAxAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAIAAqACAAdgBlAGMANAAoAFQALAAgADEALgAwACkAKQAuAHgAeQB6ADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAyAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAIAAqACAAdgBlAGMANAAoAE4ALAAgADEALgAwACkAKQAuAHgAeQB6ADsACgA=");
            // A varying registered here joins the varying declarations that are placed after the
            // uniform declarations in the final text.
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("dgBpAGUAdwBWAGUAYwA="));
            code += ShaderStrings.Decoder.Decode("IAAgAHYAaQBlAHcAVgBlAGMAIAA9ACAAZQB5AGUAVgBlAGMAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");
            AddUniform(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("bABpAGcAaAB0AEQAaQByAA=="));
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMAMwA="), ShaderStrings.Decoder.Decode("bABpAGcAaAB0AFYAZQBjAA=="));
            code += ShaderStrings.Decoder.Decode("IAAgAGwAaQBnAGgAdABWAGUAYwAgAD0AIABsAGkAZwBoAHQARABpAHIAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");
            // Two more varyings are registered unconditionally. The appends that follow stay
            // unconditional until the fog-rectangle test.
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("YgB1AG0AcABDAG8AbwByAGQAMQBfADIA"));
            AddVarying(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("YgB1AG0AcABDAG8AbwByAGQAMwBfAGEAbgBkAF8AYQBsAHAAaABhAF8AYQBuAGQAXwBmAG8AZwA="));
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIABiAHUAbQBwAFMAcABlAGUAZAAgAD0AIAB2AGUAYwAyACgALQAwAC4AMAAxADcANQAsACAAMAAuADAAMAA3ADUAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAHYAZQBjADIAIAB0AGkAbQBlACAAPQAgAHQAaQBtAGUAcgAgACoAIABiAHUAbQBwAFMAcABlAGUAZAA7AC8ALwAgAG0AbwBkACgAdABpAG0AZQByACAAKgAgAGIAdQBtAHAAUwBwAGUAZQBkACwAIAAxADAAMAAuADAAKQA7AAoA");
            code += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADEAXwAyAC4AeAB5ACAAPQAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMAAuAHgAeQAgACsAIAB0AGkAbQBlADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADEAXwAyAC4AegB3ACAAPQAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMAAuAHgAeQAgACoAIAAyAC4AMAAgACsAIAB0AGkAbQBlACAAKgAgADQALgAwADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB4AHkAIAA9ACAAZwBsAF8ATQB1AGwAdABpAFQAZQB4AEMAbwBvAHIAZAAwAC4AeAB5ACAAKgAgADQALgAwACAAKwAgAHQAaQBtAGUAIAAqACAAOAAuADAAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB6ACAAPQAgAHcAYQB0AGUAcgBBAGwAcABoAGEAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGYAbwBnAFMAdABhAHIAdAAgAD0AIAAyADUALgAwADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGYAbwBnAEUAbgBkACAAPQAgADUAMAAuADAAOwAKAA==");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAGQAaQBzAHQAYQBuAGMAZQBUAG8AQwBhAG0AZQByAGEAIAA9ACAAbABlAG4AZwB0AGgAKABjAGEAbQBlAHIAYQBQAG8AcwAtAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4ALgB4AHkAegApADsACgA=");
            code += ShaderStrings.Decoder.Decode("IAAgAGYAbABvAGEAdAAgAHoAZgBhAGMAdABvAHIAIAA9ACAAbQBhAHgAKAAwAC4AMAAsACAAKABkAGkAcwB0AGEAbgBjAGUAVABvAEMAYQBtAGUAcgBhACAALQAgAGYAbwBnAFMAdABhAHIAdAApACAALwAgACgAZgBvAGcARQBuAGQAIAAtACAAZgBvAGcAUwB0AGEAcgB0ACkAKQA7AAoA");
            // Only with UseFogRectangle set is a uniform registered, with a third default
            // argument, and a block of fragments appended. Without that flag, neither the
            // declaration nor the block appears, and the body continues directly with the next
            // unconditional fragment.
            if (extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.UseFogRectangle)) {
                AddUniformWithDefault(ShaderStrings.Decoder.Decode("dgBlAGMANAA="), ShaderStrings.Decoder.Decode("ZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUA"), ShaderStrings.Decoder.Decode("dgBlAGMANAAoADAALgAwACwAIAAwAC4AMAAsACAAMQAyADgALgAwACwAIAAxADIAOAAuADAAKQA="));
                code += ShaderStrings.Decoder.Decode("IAAgAGkAZgAgACgAZwBsAF8AVgBlAHIAdABlAHgALgB4ACAALQAgAGYAbwBnAFIAZQBjAHQAYQBuAGcAbABlAC4AeAAgADwAPQAgADAALgAwACAAfAB8AAoA");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB5ACAAPAA9ACAAMAAuADAAIAB8AHwACgA=");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHgAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB6ACAAPgA9ACAALQAzAC4AMAAgAHwAfAAKAA==");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB3ACAAPgA9ACAALQAzAC4AMAApAAoA");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIAB6AGYAYQBjAHQAbwByACAAPQAgADEALgAwADsACgA=");
                code += ShaderStrings.Decoder.Decode("IAAgAGUAbABzAGUAIABpAGYAIAAoAGcAbABfAFYAZQByAHQAZQB4AC4AeAAgAC0AIABmAG8AZwBSAGUAYwB0AGEAbgBnAGwAZQAuAHgAIAA8AD0AIAAxAC4AMAAgAHwAfAAKAA==");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB5ACAAPAA9ACAAMQAuADAAIAB8AHwACgA=");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHgAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB6ACAAPgA9ACAALQA0AC4AMAAgAHwAfAAKAA==");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB3ACAAPgA9ACAALQA0AC4AMAApAAoA");
                code += ShaderStrings.Decoder.Decode("IAAgAHsACgA=");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIAB6AGYAYQBjAHQAbwByACAAKwA9ACAAMAAuADMANgA7AAoA");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIABpAGYAIAAoAHoAZgBhAGMAdABvAHIAIAA+ACAAMQAuADAAKQAKAA==");
                code += ShaderStrings.Decoder.Decode("IAAgACAAIAAgACAAegBmAGEAYwB0AG8AcgAgAD0AIAAxAC4AMAA7AAoA");
                code += ShaderStrings.Decoder.Decode("IAAgAH0ACgA=");
            }
            // This fragment is appended in every mode, whether or not the fog-rectangle block came
            // before it.
            code += ShaderStrings.Decoder.Decode("IAAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB3ACAAPQAgAHoAZgBhAGMAdABvAHIAOwAKAA==");
            // This is the same test as the first case of the earlier three-way choice. Whenever
            // DoNotUseShadowMaps is absent, one more uniform and one body fragment are added,
            // whatever UseCloudTexture says.
            if (!extraModes.Contains(DalvaNix.Shaders.ShaderEffect.ExtraMode.DoNotUseShadowMaps)) {
                AddUniform(ShaderStrings.Decoder.Decode("bQBhAHQANAA="), ShaderStrings.Decoder.Decode("cwBoAGEAZABvAHcATQBhAHQAcgBpAHgA"));
                code += ShaderStrings.Decoder.Decode("IAAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4AIAA9ACAAcwBoAGEAZABvAHcATQBhAHQAcgBpAHgAIAAqACAAdwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA7AAoA");
            }
            // This closing fragment is the last append to the body. Text appended after it would
            // fall outside it in the generated source.
            code += ShaderStrings.Decoder.Decode("fQAKAA==");
            // The final order is: uniform declarations, a separator fragment, varying
            // declarations, the same separator again, then the body. The separator literal is the
            // same one appended earlier inside the body. An Add call placed after this step would
            // not reach the returned text.
            code = GetUniformDeclarations() + ShaderStrings.Decoder.Decode("CgA=") + GetVaryingDeclarations() + ShaderStrings.Decoder.Decode("CgA=") + code;
            return code;
        }
    }
}
