/*
 * Builds a block of generated program text as one string and returns it. Every literal piece is
 * passed through TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp before use, so the emitted text
 * is the concatenation of that call's results. The method interleaves two kinds of work: it
 * appends body fragments to a local string, and it registers uniforms through AddUniform and
 * AddUniformWithDefault, which never touch that local string. Once the body is closed, the output
 * of GetUniformDeclarations and GetVaryingDeclarations is placed in front of it, so every
 * registration has already run by the time those headers are requested.
 */
namespace DalvaNix.ShaderGeneration {
    partial class ShaderGenerator {

        /// <summary>
        /// Takes no arguments. The renderMode field is the only thing that changes control flow,
        /// and the body fragments appended below are the same in every mode.
        /// </summary>
        public string GenerateWaterFragmentShader() {
            // Seeds the local string with the opening fragment. The body is built purely by
            // concatenation in statement order, so this piece must come first for everything
            // appended later to follow it.
            string shader = TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dgBvAGkAZAAgAG0AYQBpAG4AKAApAAoAewAKAA==");
            // AddUniformWithDefault takes a third argument on top of the two that AddUniform
            // takes. These three calls register uniforms without writing anything into the local
            // string.
            AddUniformWithDefault(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZgBsAG8AYQB0AA=="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwBwAGUAYwB1AGwAYQByAEIAdQBtAHAASABlAGkAZwBoAHQA"), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("MgAuADAA"));
            AddUniformWithDefault(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZgBsAG8AYQB0AA=="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dwBhAHQAZQByAEIAdQBtAHAASABlAGkAZwBoAHQA"), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("MQAuADIANQA="));
            AddUniformWithDefault(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZgBsAG8AYQB0AA=="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dABlAHgAdAB1AHIAZQBGAGEAYwB0AG8AcgA="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("MAAuADAA"));
            // The plain AddUniform registrations follow. Their position among the body appends
            // does not affect the body text, because neither call reads or writes the local
            // string.
            AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dgBlAGMANAA="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("YQBtAGIAaQBlAG4AdABDAG8AbABvAHIA"));
            AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dgBlAGMANAA="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZABpAGYAZgB1AHMAZQBDAG8AbABvAHIA"));
            AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dgBlAGMANAA="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwBwAGUAYwB1AGwAYQByAEMAbwBsAG8AcgA="));
            // This is the only mode-dependent step. The extra registration is made only when
            // renderMode equals RenderMode.WaterWaves; in any other mode it is skipped, and the
            // body text stays the same.
            if (renderMode == DalvaNix.Shaders.ShaderEffect.RenderMode.WaterWaves) {
                AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwBhAG0AcABsAGUAcgAyAEQA"), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZABpAGYAZgB1AHMAZQBUAGUAeAB0AHUAcgBlAFMAYQBtAHAAbABlAHIA"));
            }
            // These two registrations run unconditionally, so they happen in every render mode,
            // unlike the one inside the branch above.
            AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwBhAG0AcABsAGUAcgAyAEQA"), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("bgBvAHIAbQBhAGwAVABlAHgAdAB1AHIAZQBTAGEAbQBwAGwAZQByAA=="));
            AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwBhAG0AcABsAGUAcgAyAEQA"), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dQBuAGkAdABUAGUAeAB0AHUAcgBlAFMAYQBtAHAAbABlAHIA"));
            // From here on, each statement appends one fragment. The generated program contains
            // them in exactly this order, so swapping two appends reorders the emitted statements.
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADQAIABkAGkAZgBmAHUAcwBlAFQAZQB4AHQAdQByAGUAIAA9ACAAdABlAHgAdAB1AHIAZQAyAEQAKAB1AG4AaQB0AFQAZQB4AHQAdQByAGUAUwBhAG0AcABsAGUAcgAsACAAYgB1AG0AcABDAG8AbwByAGQAMQBfADIALgB4AHkAKQA7AAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAB0ADAAIAA9ACAAKAB0AGUAeAB0AHUAcgBlADIARAAoAG4AbwByAG0AYQBsAFQAZQB4AHQAdQByAGUAUwBhAG0AcABsAGUAcgAsACAAYgB1AG0AcABDAG8AbwByAGQAMQBfADIALgB4AHkAKQAuAGEAZwBiACkAIAAqACAAMgAuADAAIAAtACAAMQAuADAAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAB0ADEAIAA9ACAAKAB0AGUAeAB0AHUAcgBlADIARAAoAG4AbwByAG0AYQBsAFQAZQB4AHQAdQByAGUAUwBhAG0AcABsAGUAcgAsACAAYgB1AG0AcABDAG8AbwByAGQAMQBfADIALgB6AHcAKQAuAGEAZwBiACkAIAAqACAAMgAuADAAIAAtACAAMQAuADAAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAB0ADIAIAA9ACAAKAB0AGUAeAB0AHUAcgBlADIARAAoAG4AbwByAG0AYQBsAFQAZQB4AHQAdQByAGUAUwBhAG0AcABsAGUAcgAsACAAYgB1AG0AcABDAG8AbwByAGQAMwBfAGEAbgBkAF8AYQBsAHAAaABhAF8AYQBuAGQAXwBmAG8AZwAuAHgAeQApAC4AYQBnAGIAKQAgACoAIAAyAC4AMAAgAC0AIAAxAC4AMAA7AAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIABuAG8AcgBtAGEAbABWAGUAYwB0AG8AcgAgAD0AIAB0ADAALgB4AHkAegAgACsAIAB0ADEALgB4AHkAegAgACsAIAB0ADIALgB4AHkAegA7AAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAG4AbwByAG0AYQBsAFYAZQBjAHQAbwByACAAPQAgAG4AbwByAG0AYQBsAGkAegBlACgAbgBvAHIAbQBhAGwAVgBlAGMAdABvAHIAKQA7AAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAB3AGEAdABlAHIATgBvAHIAbQBhAGwAVgBlAGMAdABvAHIAIAA9ACAAbgBvAHIAbQBhAGwAVgBlAGMAdABvAHIAIAAqACAAdwBhAHQAZQByAEIAdQBtAHAASABlAGkAZwBoAHQAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIABzAHAAZQBjAE4AbwByAG0AYQBsAFYAZQBjAHQAbwByACAAPQAgAG4AbwByAG0AYQBsAFYAZQBjAHQAbwByACAAKgAgAHMAcABlAGMAdQBsAGEAcgBCAHUAbQBwAEgAZQBpAGcAaAB0ADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGYAbABvAGEAdAAgAHcAYQB0AGUAcgBBAGwAcABoAGEAIAA9ACAAYgB1AG0AcABDAG8AbwByAGQAMwBfAGEAbgBkAF8AYQBsAHAAaABhAF8AYQBuAGQAXwBmAG8AZwAuAHoAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGYAbABvAGEAdAAgAGYAbwBnAEYAYQBjAHQAbwByACAAPQAgAGIAdQBtAHAAQwBvAG8AcgBkADMAXwBhAG4AZABfAGEAbABwAGgAYQBfAGEAbgBkAF8AZgBvAGcALgB3ADsACgA=");
            // This registration sits between body appends but leaves the local string alone.
            // Moving it anywhere before the final assignment keeps the body identical and changes
            // only its order relative to the other registration calls.
            AddUniform(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZgBsAG8AYQB0AA=="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("cwBwAGUAYwB1AGwAYQByAFAAbwB3AGUAcgA="));
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAB2AGkAZQB3AFYAZQBjAHQAbwByACAAPQAgAG4AbwByAG0AYQBsAGkAegBlACgAdgBpAGUAdwBWAGUAYwApADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIABsAGkAZwBoAHQAVgBlAGMAdABvAHIAIAA9ACAAdgBlAGMAMwAoAC0AMAAuADUAOAAsACAAMAAuADgAOQAsACAAMAAuADEAOAA5ACkAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGYAbABvAGEAdAAgAHMAcABlAGMAIAA9ACAAMAAuADAAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGYAbABvAGEAdAAgAGQAaQBmAGYAIAA9ACAALQAwAC4ANQAgACsAIABtAGEAeAAoADAALgAwACwAIABkAG8AdAAoAHMAcABlAGMATgBvAHIAbQBhAGwAVgBlAGMAdABvAHIALAAgAGwAaQBnAGgAdABWAGUAYwB0AG8AcgApACkAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAByAGUAZgBsAGUAYwB0ACAAPQAgAG4AbwByAG0AYQBsAGkAegBlACgAMgAuADAAIAAqACAAZABpAGYAZgAgACoAIABzAHAAZQBjAE4AbwByAG0AYQBsAFYAZQBjAHQAbwByACAALQAgAGwAaQBnAGgAdABWAGUAYwB0AG8AcgApADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHMAcABlAGMAIAArAD0AIABwAG8AdwAoAG0AYQB4ACgAMAAuADAALAAgAGQAbwB0ACgAcgBlAGYAbABlAGMAdAAsACAAdgBpAGUAdwBWAGUAYwB0AG8AcgApACkALAAgAHMAcABlAGMAdQBsAGEAcgBQAG8AdwBlAHIAKQA7AAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGwAaQBnAGgAdABWAGUAYwB0AG8AcgAgAD0AIAB2AGUAYwAzACgALQAxAC4AMAAsACAALQAwAC4ANAAsACAAMAAuADIAMQApADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGQAaQBmAGYAIAA9ACAAbQBhAHgAKAAwAC4AMAAsACAAZABvAHQAKABzAHAAZQBjAE4AbwByAG0AYQBsAFYAZQBjAHQAbwByACwAIABsAGkAZwBoAHQAVgBlAGMAdABvAHIAKQApADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHIAZQBmAGwAZQBjAHQAIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAAyAC4AMAAgACoAIABkAGkAZgBmACAAKgAgAHMAcABlAGMATgBvAHIAbQBhAGwAVgBlAGMAdABvAHIAIAAtACAAbABpAGcAaAB0AFYAZQBjAHQAbwByACkAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHMAcABlAGMAIAArAD0AIABwAG8AdwAoAG0AYQB4ACgAMAAuADAALAAgAGQAbwB0ACgAcgBlAGYAbABlAGMAdAAsACAAdgBpAGUAdwBWAGUAYwB0AG8AcgApACkALAAgAHMAcABlAGMAdQBsAGEAcgBQAG8AdwBlAHIAKgAyAC4AMAApADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGYAbABvAGEAdAAgAGYAYQBjAGkAbgBnACAAPQAgADEALgAwACAALQAgAG0AYQB4ACgAZABvAHQAKAB2AGkAZQB3AFYAZQBjAHQAbwByACwAIAB3AGEAdABlAHIATgBvAHIAbQBhAGwAVgBlAGMAdABvAHIAKQAsACAAMAAuADAAKQA7AAoA");
            // The appends continue in sequence. Each result is concatenated directly onto what
            // came before, with no separator inserted by this method, so any spacing or line
            // structure must come from the fragments themselves.
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADQAIAB3AGEAdABlAHIAQwBvAGwAbwByADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHcAYQB0AGUAcgBDAG8AbABvAHIALgByAGcAYgAgAD0AIABtAGkAeAAoAGEAbQBiAGkAZQBuAHQAQwBvAGwAbwByAC4AcgBnAGIALAAgAGQAaQBmAGYAdQBzAGUAQwBvAGwAbwByAC4AcgBnAGIALAAgAGYAYQBjAGkAbgBnACkALgByAGcAYgA7AAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHcAYQB0AGUAcgBDAG8AbABvAHIALgByAGcAYgAgACsAPQAgAGQAaQBmAGYAdQBzAGUAVABlAHgAdAB1AHIAZQAuAHIAZwBiACAAKgAgAHQAZQB4AHQAdQByAGUARgBhAGMAdABvAHIAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHcAYQB0AGUAcgBDAG8AbABvAHIALgBhACAAPQAgAHcAYQB0AGUAcgBBAGwAcABoAGEAOwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHcAYQB0AGUAcgBDAG8AbABvAHIALgBhACAAKgA9ACAAYQBtAGIAaQBlAG4AdABDAG8AbABvAHIALgBhADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADMAIAByAGUAZgBsAGUAYwB0AGkAbwBuAEMAbwBsAG8AcgAgAD0ACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("CQAJAHMAcABlAGMAIAAqACAAcwBwAGUAYwB1AGwAYQByAEMAbwBsAG8AcgAuAHIAZwBiADsACgA=");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAHYAZQBjADQAIAByAGUAdABDAG8AbABvAHIAIAA9ACAAdgBlAGMANAAoAAoA");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAAkAdwBhAHQAZQByAEMAbwBsAG8AcgAuAHIAZwBiACAAKwAKAA==");
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("CQAJAHIAZQBmAGwAZQBjAHQAaQBvAG4AQwBvAGwAbwByAC4AcgBnAGIALAAgAHcAYQB0AGUAcgBDAG8AbABvAHIALgBhACkAOwAKAA==");
            // Another AddUniformWithDefault registration, again with three arguments. It comes
            // after most of the body but still before the final assignment that calls
            // GetUniformDeclarations, so it has already run when the header text is produced.
            AddUniformWithDefault(TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dgBlAGMANAA="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("ZgBvAGcAQwBvAGwAbwByAA=="), TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("dgBlAGMANAAoADAALgAxADQAMAAsACAAMAAuADEAMgA1ACwAIAAwAC4AMQAwADUALAAgADEALgAwACkA"));
            // This is the last content fragment before the closing piece. Appending anything after
            // the closing fragment on the next line would place it outside whatever that fragment
            // ends.
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("IAAgAGcAbABfAEYAcgBhAGcAQwBvAGwAbwByACAAPQAgAHYAZQBjADQAKABtAGkAeAAoAHIAZQB0AEMAbwBsAG8AcgAuAHIAZwBiACwAIABmAG8AZwBDAG8AbABvAHIALgByAGcAYgAsACAAZgBvAGcARgBhAGMAdABvAHIAKQAsACAAcgBlAHQAQwBvAGwAbwByAC4AYQApADsACgA=");
            // Appends the closing fragment. Nothing more is added to the end of the body after
            // this point; the remaining step only places text in front of it.
            shader += TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("fQA=");

            // The shared headers are prepended only after the body is complete. The order is
            // GetUniformDeclarations's text, a separator, GetVaryingDeclarations's text, another separator, then the body.
            // Swapping the two header calls changes which text comes first in the emitted program.
            shader = GetUniformDeclarations() + TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("CgA=") + GetVaryingDeclarations() + TyrqCaCTyrqCavKX3l.eht0BDBeht0BD7fRGb.fQaFfQayp("CgA=") + shader;
            // Returns the combined string. The body is rebuilt from scratch on every call because
            // shader is a local variable, while every registration call above also executes again
            // on each call.
            return shader;
        }


    }
}
