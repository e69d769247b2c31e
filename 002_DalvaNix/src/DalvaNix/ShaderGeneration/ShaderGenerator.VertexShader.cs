/*
 * Builds the vertex shader source from renderMode, transformType, materialMode and extraModes.
 * GenerateVertexShader empties shaderVariables and hands the two water render modes to
 * GenerateWaterVertexShader. Otherwise it appends text pieces to ret in a fixed order while
 * registering names through AddUniform, AddVarying and AddUniformWithDefault. The transform type
 * picks the opening pieces: pre-screen and post-screen types finish inside that switch and return,
 * while the rest go on through shadow, texture coordinate, extra-mode, render-mode and fog pieces.
 * Every exit that builds text puts the uniform and varying declarations in front of the body,
 * after all registrations of its path.
 */
using System;
using DalvaNix.Shaders;
using StringEncryption;


namespace DalvaNix.ShaderGeneration
{
    partial class ShaderGenerator
    {

        string GenerateVertexShader()
        {

            // The list is emptied before the water check, so both the water path and this one
            // start with nothing registered by an earlier generation.
            shaderVariables.Clear();

            // WaterWaves and WaterWavesSimple skip everything below, transform type and extra
            // modes included; whatever they need comes from GenerateWaterVertexShader alone.
            if (renderMode == ShaderEffect.RenderMode.WaterWaves || renderMode == ShaderEffect.RenderMode.WaterWavesSimple)
                return GenerateWaterVertexShader();

            // ret starts with this opening piece. Every later piece is appended after it, so the
            // order of the += lines is the order of the generated source.
            string ret = EncodedStrings.Decode("dgBvAGkAZAAgAG0AYQBpAG4AKAApAAoAewAKAA==");

            // This varying is registered for every non-water shader, including the screen-space
            // transform types that return early.
            AddVarying(EncodedStrings.Decode("dgBlAGMANAA="), EncodedStrings.Decode("ZgByAGEAZwBDAG8AbwByAGQAcwA="));

            // FixedFunctionWay, WorldMatrix and Instancing break here and continue below the
            // switch. The two PreScreen and five PostScreen types close the body and return inside
            // the switch, so they never get any shadow, extra-mode, render-mode or fog piece. A
            // transform type without a case falls out of the switch with nothing appended and
            // continues like the first three.
            switch (transformType)
            {
                case ShaderEffect.TransformType.FixedFunctionWay:
                    {
                        // FixedFunctionWay makes one registration, with the same type and name as
                        // the third registration of the WorldMatrix case, and appends a single
                        // piece.
                        AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dwBvAHIAbABkAA=="));
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIABmAHQAcgBhAG4AcwBmAG8AcgBtACgAKQA7AAoA");
                        break;
                    }

                case ShaderEffect.TransformType.WorldMatrix:
                    {
                        // WorldMatrix and Instancing register these first two uniforms with
                        // identical arguments. They differ in their third registration and in the
                        // pieces before their shared tail.
                        AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dgBpAGUAdwA="));
                        AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dgBpAGUAdwBQAHIAbwBqAA=="));

                        AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dwBvAHIAbABkAA=="));

                        // These two pieces and the three that follow reappear unchanged, in the
                        // same order, at the end of the Instancing case.
                        ret += EncodedStrings.Decode("IAAgAGYAcgBhAGcAQwBvAG8AcgBkAHMAIAA9ACAAdwBvAHIAbABkACAAKgAgAGcAbABfAFYAZQByAHQAZQB4ADsACgA=");
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIAB2AGkAZQB3AFAAcgBvAGoAIAAqACAAZgByAGEAZwBDAG8AbwByAGQAcwA7AAoA");

                        // These three pieces are appended as a unit and must stay together in this
                        // order.
                        ret += EncodedStrings.Decode("IwBpAGYAZABlAGYAIABfAF8ARwBMAFMATABfAEMARwBfAEQAQQBUAEEAXwBUAFkAUABFAFMACgA=");
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAEMAbABpAHAAVgBlAHIAdABlAHgAIAA9ACAAdgBpAGUAdwAgACoAIABmAHIAYQBnAEMAbwBvAHIAZABzADsACgA=");
                        ret += EncodedStrings.Decode("IwBlAG4AZABpAGYACgA=");

                        break;
                    }

                case ShaderEffect.TransformType.Instancing:
                    {
                        AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dgBpAGUAdwA="));
                        AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dgBpAGUAdwBQAHIAbwBqAA=="));

                        // Instancing's third registration differs in both type and name from the
                        // one WorldMatrix and FixedFunctionWay make.
                        AddUniform(EncodedStrings.Decode("dgBlAGMANAA="), EncodedStrings.Decode("dwBvAHIAbABkAEkAbgBzAHQAYQBuAGMAZQBzAFsANQAqADMAOQBdAA=="));

                        // Instancing appends six pieces of its own before the tail it shares with
                        // WorldMatrix; keep them ahead of that tail.
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAEYAcgBvAG4AdABDAG8AbABvAHIAIAA9ACAAdwBvAHIAbABkAEkAbgBzAHQAYQBuAGMAZQBzAFsAaQBuAHQAKABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADIALgB4ACsANAAuADAAKQBdADsACgA=");
                        ret += EncodedStrings.Decode("IAAgAG0AYQB0ADQAIAB3AG8AcgBsAGQAOwAKAA==");

                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABbADAAXQA9ACAAdwBvAHIAbABkAEkAbgBzAHQAYQBuAGMAZQBzAFsAaQBuAHQAKABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADIALgB4ACkAXQA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABbADEAXQA9ACAAdwBvAHIAbABkAEkAbgBzAHQAYQBuAGMAZQBzAFsAaQBuAHQAKABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADIALgB5ACkAXQA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABbADIAXQA9ACAAdwBvAHIAbABkAEkAbgBzAHQAYQBuAGMAZQBzAFsAaQBuAHQAKABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADIALgB6ACkAXQA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABbADMAXQA9ACAAdwBvAHIAbABkAEkAbgBzAHQAYQBuAGMAZQBzAFsAaQBuAHQAKABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADIALgB3ACkAXQA7AAoA");

                        // From here on, Instancing appends the same five pieces as WorldMatrix, in
                        // the same order.
                        ret += EncodedStrings.Decode("IAAgAGYAcgBhAGcAQwBvAG8AcgBkAHMAIAA9ACAAdwBvAHIAbABkACAAKgAgAGcAbABfAFYAZQByAHQAZQB4ADsACgA=");
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIAB2AGkAZQB3AFAAcgBvAGoAIAAqACAAZgByAGEAZwBDAG8AbwByAGQAcwA7AAoA");

                        ret += EncodedStrings.Decode("IwBpAGYAZABlAGYAIABfAF8ARwBMAFMATABfAEMARwBfAEQAQQBUAEEAXwBUAFkAUABFAFMACgA=");
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAEMAbABpAHAAVgBlAHIAdABlAHgAIAA9ACAAdgBpAGUAdwAgACoAIABmAHIAYQBnAEMAbwBvAHIAZABzADsACgA=");
                        ret += EncodedStrings.Decode("IwBlAG4AZABpAGYACgA=");

                        break;
                    }

                // Both PreScreen cases start with the same piece. Each then appends its own pieces
                // and the closing piece, and returns with the declarations put in front.
                case ShaderEffect.TransformType.PreScreenConstructCubeCoords: {
                    ret += EncodedStrings.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIAB2AGUAYwA0ACgAZwBsAF8AVgBlAHIAdABlAHgALgB4AHkALAAgADAALgAwACwAIAAxAC4AMAApADsACgA=");
                    // This uniform is registered between two appends. Its position doesn't change
                    // the output, because the declaration getters run only at the return below.
                    AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("dgBpAGUAdwBJAG4AdgBlAHIAcwBlAFQAcgBhAG4AcwBwAG8AcwBlAA=="));
                    ret += EncodedStrings.Decode("IAAgAHYAZQBjADMAIABjAHUAYgBlAFQAZQB4AEMAbwBvAHIAZAAgAD0AIAAoAHYAZQBjADQAKAAtAGcAbABfAFYAZQByAHQAZQB4AC4AeAB5ACwAIAAxAC4AMAAsACAAMAAuADAAKQAgACoAIAB2AGkAZQB3AEkAbgB2AGUAcgBzAGUAVAByAGEAbgBzAHAAbwBzAGUAKQAuAHgAeQB6ADsACgA=");
                    ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAuAHgAeQB6ACAAPQAgAHYAZQBjADMAKAAKACAAIAAgACAALQBjAHUAYgBlAFQAZQB4AEMAbwBvAHIAZAAuAHgAKgAxAC4AMAAsAAoAIAAgACAAIABjAHUAYgBlAFQAZQB4AEMAbwBvAHIAZAAuAHoAKgAwAC4AOAAxADUALAAKACAAIAAgACAALQBjAHUAYgBlAFQAZQB4AEMAbwBvAHIAZAAuAHkAKgAxAC4AMAApADsACgA=");
                    // The closing piece. Every path that returns text appends it last, just before
                    // the declarations are put in front.
                    ret += EncodedStrings.Decode("fQA=");
                    // Every exit uses the same layout: uniform declarations, a separator piece,
                    // varying declarations, another separator, then the body. The getters run
                    // here, after every registration of this path, the varying registered before
                    // the switch included.
                    return GetUniformDeclarations() + EncodedStrings.Decode("CgA=") + GetVaryingDeclarations() + EncodedStrings.Decode("CgA=") + ret;

                }

                // This case registers nothing itself; the only name added on its path is the
                // varying registered before the switch.
                case ShaderEffect.TransformType.PreScreenPassPosAndCoords: {
                    ret += EncodedStrings.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIAB2AGUAYwA0ACgAZwBsAF8AVgBlAHIAdABlAHgALgB4AHkALAAgADAALgAwACwAIAAxAC4AMAApADsACgA=");
                    ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAOwAKAA==");
                    ret += EncodedStrings.Decode("fQA=");
                    return GetUniformDeclarations() + EncodedStrings.Decode("CgA=") + GetVaryingDeclarations() + EncodedStrings.Decode("CgA=") + ret;
                }

                // The five post-screen types share one block: a common first piece and one
                // uniform, then pieces picked by an if-chain on transformType, then the closing
                // piece and the return.
                case ShaderEffect.TransformType.PostScreenDownsample:
                case ShaderEffect.TransformType.PostScreenBlurHorizontal:
                case ShaderEffect.TransformType.PostScreenBlurVertical:
                case ShaderEffect.TransformType.PostScreenUpsample:
                case ShaderEffect.TransformType.PostScreenPrepareRect:
                    {
                        ret += EncodedStrings.Decode("IAAgAGcAbABfAFAAbwBzAGkAdABpAG8AbgAgAD0AIABnAGwAXwBWAGUAcgB0AGUAeAA7AAoA");

                        // Registered for all five post-screen types before the if-chain picks
                        // their pieces.
                        AddUniform(EncodedStrings.Decode("dgBlAGMAMgA="), EncodedStrings.Decode("dwBpAG4AZABvAHcAUwBpAHoAZQA="));

                        // Downsample appends one piece and then four more, in sequence.
                        if (transformType == ShaderEffect.TransformType.PostScreenDownsample) {
                            ret += EncodedStrings.Decode("IAAgAHYAZQBjADIAIAB0AGUAeABlAGwAUwBpAHoAZQAgAD0AIAAxAC4AMAAgAC8AIAB3AGkAbgBkAG8AdwBTAGkAegBlADsACgA=");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAIAArACAAdgBlAGMAMgAoAC0AMQAuADAALAAgAC0AMQAuADAAKQAgACoAIAB0AGUAeABlAGwAUwBpAHoAZQA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADEAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAIAArACAAdgBlAGMAMgAoACsAMQAuADAALAAgAC0AMQAuADAAKQAgACoAIAB0AGUAeABlAGwAUwBpAHoAZQA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADIAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAIAArACAAdgBlAGMAMgAoAC0AMQAuADAALAAgACsAMQAuADAAKQAgACoAIAB0AGUAeABlAGwAUwBpAHoAZQA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADMAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAIAArACAAdgBlAGMAMgAoACsAMQAuADAALAAgACsAMQAuADAAKQAgACoAIAB0AGUAeABlAGwAUwBpAHoAZQA7AAoA");
                        } else if(transformType == ShaderEffect.TransformType.PostScreenBlurHorizontal || transformType == ShaderEffect.TransformType.PostScreenBlurVertical) {

                            // The horizontal and vertical blur share every piece here except the
                            // ending of the third, which the ternary below picks.
                            ret += EncodedStrings.Decode("IAAgAGYAbABvAGEAdAAgAEIAbAB1AHIAVwBpAGQAdABoACAAPQAgADYALgAwADsALwAvADQALgAwADsACgA=");
                            ret += EncodedStrings.Decode("IAAgAHYAZQBjADIAIAB0AGUAeABlAGwAUwBpAHoAZQAgAD0AIABCAGwAdQByAFcAaQBkAHQAaAAgAC8AIAB3AGkAbgBkAG8AdwBTAGkAegBlADsACgA=");
                            // The ternary appends one of two endings after the same start: the
                            // first for PostScreenBlurHorizontal, the second for
                            // PostScreenBlurVertical.
                            ret += EncodedStrings.Decode("IAAgAHYAZQBjADIAIABkAGkAcgBlAGMAdABpAG8AbgAgAD0AIAA=") + ( transformType == ShaderEffect.TransformType.PostScreenBlurHorizontal ? EncodedStrings.Decode("dgBlAGMAMgAoADEALgAwACwAIAAwAC4AMAApADsACgA=") : EncodedStrings.Decode("dgBlAGMAMgAoADAALgAwACwAIAAxAC4AMAApADsACgA="));

                            // This piece goes in before the seven that follow it, which are
                            // appended in sequence and must keep their order.
                            ret += EncodedStrings.Decode("IAAgAHYAZQBjADIAIABzACAAPQAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMAAuAHgAeQAgAC0AIAB0AGUAeABlAGwAUwBpAHoAZQAgACoAIAAoADcALgAwACAALQAgADEALgAwACkAIAAqACAAMAAuADUAIAAqACAAZABpAHIAZQBjAHQAaQBvAG4AOwAKAA==");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADAAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADEAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADEAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADIAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADIAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADMAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADMAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADQAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADQAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADUAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADUAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADYAXQAuAHgAeQAgAD0AIABzACAAKwAgAHQAZQB4AGUAbABTAGkAegBlACAAKgAgAGYAbABvAGEAdAAoADYAKQAgACoAIABkAGkAcgBlAGMAdABpAG8AbgA7AAoA");
                        } else if (transformType == ShaderEffect.TransformType.PostScreenUpsample) {
                            // Upsample's first piece is the same text as Downsample's first piece.
                            ret += EncodedStrings.Decode("IAAgAHYAZQBjADIAIAB0AGUAeABlAGwAUwBpAHoAZQAgAD0AIAAxAC4AMAAgAC8AIAB3AGkAbgBkAG8AdwBTAGkAegBlADsACgA=");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAOwAKAA==");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADEAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAOwAKAA==");
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADIAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAIAArACAAKAAxAC4AMAAvADEAMgA4AC4AMAApACoAMAAuADUAOwAKAA==");
                        } else {
                            // Of the five case labels, only PostScreenPrepareRect reaches this
                            // else. Its single piece is the same text that
                            // PreScreenPassPosAndCoords and Upsample also append.
                            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAuAHgAeQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAALgB4AHkAOwAKAA==");
                        }

                        ret += EncodedStrings.Decode("fQA=");
                        // Same layout as the other early returns, with the getters called after
                        // the post-screen uniform was registered.
                        return GetUniformDeclarations() + EncodedStrings.Decode("CgA=") + GetVaryingDeclarations() + EncodedStrings.Decode("CgA=") + ret;
                    }
            }

            // This runs for FixedFunctionWay, WorldMatrix, Instancing and any transform type
            // without a case. DoNotUseShadowMaps alone skips both the uniform and the piece.
            if (!extraModes.Contains(ShaderEffect.ExtraMode.DoNotUseShadowMaps))
            {
                AddUniform(EncodedStrings.Decode("bQBhAHQANAA="), EncodedStrings.Decode("cwBoAGEAZABvAHcATQBhAHQAcgBpAHgA"));
                ret += EncodedStrings.Decode("IAAgAGYAcgBhAGcAQwBvAG8AcgBkAHMAIAA9ACAAcwBoAGEAZABvAHcATQBhAHQAcgBpAHgAIAAqACAAZgByAGEAZwBDAG8AbwByAGQAcwA7AAoA");
            }

            // Appended on every continuing path, whatever the extra modes.
            ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADAAXQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADAAOwAKAA==");

            // Each extra mode below is a separate test on extraModes, so any combination can
            // apply; their pieces land in the order of these tests.
            bool overwriteAlpha = extraModes.Contains(ShaderEffect.ExtraMode.OverwriteAlphaFromAlphaTexture);
            if (overwriteAlpha)
            {
                ret += EncodedStrings.Decode("IAAgAGcAbABfAFQAZQB4AEMAbwBvAHIAZABbADEAXQAgAD0AIABnAGwAXwBNAHUAbAB0AGkAVABlAHgAQwBvAG8AcgBkADIAOwAKAA==");
            }

            // UseCloudTexture is the only extra mode in this group that registers a varying.
            if (extraModes.Contains(ShaderEffect.ExtraMode.UseCloudTexture))
            {
                AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("dwBvAHIAbABkAFYAZQByAHQAZQB4AFAAbwBzAGkAdABpAG8AbgA="));
                ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwBpAHQAaQBvAG4AIAA9ACAAKAB3AG8AcgBsAGQAIAAqACAAZwBsAF8AVgBlAHIAdABlAHgAKQAuAHgAeQB6ADsACgA=");
            }

            bool  useVColor = extraModes.Contains(ShaderEffect.ExtraMode.UseVertexColor);

            // UseVertexColor adds one piece and registers nothing.
            if (useVColor)
            {
                ret += EncodedStrings.Decode("IAAgAGcAbABfAEYAcgBvAG4AdABDAG8AbABvAHIAIAA9ACAAZwBsAF8AQwBvAGwAbwByADsACgA=");
            }

            // fixedTransform is used twice below: to compute useSpecular and to pick Simple's
            // pieces.
            bool fixedTransform = (transformType == ShaderEffect.TransformType.FixedFunctionWay);
            // Specular with WorldMatrix gives true, and Specular with FixedFunctionWay gives
            // false. Any other material mode gives false with every transform type.
            bool useSpecular = (materialMode == ShaderEffect.MaterialMode.Specular || materialMode == ShaderEffect.MaterialMode.DiffuseSpecular) && !fixedTransform;

            // Appended and registered on every continuing path, before the specular, render-mode
            // and fog pieces.
            ret += EncodedStrings.Decode("IAAgAHYAZQBjADMAIAB3AG8AcgBsAGQAVgBlAHIAdABlAHgAUABvAHMAIAA9ACAAKAB3AG8AcgBsAGQAIAAqACAAZwBsAF8AVgBlAHIAdABlAHgAKQAuAHgAeQB6ADsACgA=");
            AddUniform(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("YwBhAG0AZQByAGEAUABvAHMA"));

            // Appended before the render-mode switch, so it comes ahead of whatever the cases
            // below add under the same useSpecular test.
            if (useSpecular)
            {
                ret += EncodedStrings.Decode("IAAgAHYAZQBjADMAIABlAHkAZQBWAGUAYwAgAD0AIABuAG8AcgBtAGEAbABpAHoAZQAoAGMAYQBtAGUAcgBhAFAAbwBzACAALQAgAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwApADsACgA=");
            }

            // Only Simple, NormalMapping and ReflectionWithNormalMap add anything here. Any other
            // non-water render mode gets no pieces or registrations from this switch.
            switch (renderMode)
            {
                case ShaderEffect.RenderMode.Simple:
                    {

                        // fixedTransform picks between two sets of four pieces that share their
                        // first piece. The else set is the same text as the second to fifth pieces
                        // of both normal-mapping cases.
                        if (fixedTransform)
                        {
                            ret += EncodedStrings.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAMwB4ADMAOwAKAA==");
                            ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADAAXQAgAD0AIABnAGwAXwBOAG8AcgBtAGEAbABNAGEAdAByAGkAeABbADAAXQAuAHgAeQB6ADsACgA=");
                            ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADEAXQAgAD0AIABnAGwAXwBOAG8AcgBtAGEAbABNAGEAdAByAGkAeABbADEAXQAuAHgAeQB6ADsACgA=");
                            ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADIAXQAgAD0AIABnAGwAXwBOAG8AcgBtAGEAbABNAGEAdAByAGkAeABbADIAXQAuAHgAeQB6ADsACgA=");
                        }
                        else
                        {
                            ret += EncodedStrings.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAMwB4ADMAOwAKAA==");
                            ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADAAXQAgAD0AIAB3AG8AcgBsAGQAWwAwAF0ALgB4AHkAegA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADEAXQAgAD0AIAB3AG8AcgBsAGQAWwAxAF0ALgB4AHkAegA7AAoA");
                            ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADIAXQAgAD0AIAB3AG8AcgBsAGQAWwAyAF0ALgB4AHkAegA7AAoA");
                        }
                        // The varying and the piece after it are added whichever set ran.
                        AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("bgBvAHIAbQBhAGwAVgBlAGMA"));
                        ret += EncodedStrings.Decode("IAAgAG4AbwByAG0AYQBsAFYAZQBjACAAPQAgAG4AbwByAG0AYQBsAGkAegBlACgAdwBvAHIAbABkADMAeAAzACAAKgAgAGcAbABfAE4AbwByAG0AYQBsACkAOwAKAA==");
                        // With useSpecular, Simple registers one varying and one uniform. The
                        // uniform has the same type and name as the one both normal-mapping cases
                        // register unconditionally.
                        if (useSpecular)
                        {
                            AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("aABhAGwAZgBWAGUAYwA="));
                            AddUniform(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("bABpAGcAaAB0AEQAaQByAA=="));
                            ret += EncodedStrings.Decode("IAAgAGgAYQBsAGYAVgBlAGMAIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKABlAHkAZQBWAGUAYwAgACsAIABsAGkAZwBoAHQARABpAHIAKQA7AAoA");
                        }
                        break;
                    }

                // NormalMapping and ReflectionWithNormalMap append the same pieces and make the
                // same registrations in the same order, so both give the same vertex source. They
                // stay alike only if both cases are edited together.
                case ShaderEffect.RenderMode.NormalMapping:
                    {
                        ret += EncodedStrings.Decode("IAAgAHYAZQBjADMAIABiAGkAbgBvAHIAbQBhAGwAIAA9ACAAYwByAG8AcwBzACgAZwBsAF8ATgBvAHIAbQBhAGwALAAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMQAuAHgAeQB6ACkAOwAKAA==");

                        ret += EncodedStrings.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAMwB4ADMAOwAKAA==");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADAAXQAgAD0AIAB3AG8AcgBsAGQAWwAwAF0ALgB4AHkAegA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADEAXQAgAD0AIAB3AG8AcgBsAGQAWwAxAF0ALgB4AHkAegA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADIAXQAgAD0AIAB3AG8AcgBsAGQAWwAyAF0ALgB4AHkAegA7AAoA");

                        ret += EncodedStrings.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAVABvAFQAYQBuAGcAZQBuAHQAUwBwAGEAYwBlADsACgA=");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAwAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAMwB4ADMAIAAqACAAYgBpAG4AbwByAG0AYQBsACkAOwAKAA==");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAxAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAMwB4ADMAIAAqACAAZwBsAF8ATQB1AGwAdABpAFQAZQB4AEMAbwBvAHIAZAAxAC4AeAB5AHoAKQA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAyAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAMwB4ADMAIAAqACAAZwBsAF8ATgBvAHIAbQBhAGwAKQA7AAoA");

                        // Registered whether or not useSpecular holds, unlike the matching uniform
                        // in Simple.
                        AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("bABpAGcAaAB0AFYAZQBjAA=="));
                        AddUniform(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("bABpAGcAaAB0AEQAaQByAA=="));
                        ret += EncodedStrings.Decode("IAAgAGwAaQBnAGgAdABWAGUAYwAgAD0AIABsAGkAZwBoAHQARABpAHIAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");

                        // Under useSpecular this case adds one varying and one piece, and no
                        // uniform.
                        if (useSpecular)
                        {
                            AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("dgBpAGUAdwBWAGUAYwA="));
                            ret += EncodedStrings.Decode("IAAgAHYAaQBlAHcAVgBlAGMAIAA9ACAAZQB5AGUAVgBlAGMAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");
                        }
                        break;
                    }

                case ShaderEffect.RenderMode.ReflectionWithNormalMap:
                    {
                        ret += EncodedStrings.Decode("IAAgAHYAZQBjADMAIABiAGkAbgBvAHIAbQBhAGwAIAA9ACAAYwByAG8AcwBzACgAZwBsAF8ATgBvAHIAbQBhAGwALAAgAGcAbABfAE0AdQBsAHQAaQBUAGUAeABDAG8AbwByAGQAMQAuAHgAeQB6ACkAOwAKAA==");

                        ret += EncodedStrings.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAMwB4ADMAOwAKAA==");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADAAXQAgAD0AIAB3AG8AcgBsAGQAWwAwAF0ALgB4AHkAegA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADEAXQAgAD0AIAB3AG8AcgBsAGQAWwAxAF0ALgB4AHkAegA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZAAzAHgAMwBbADIAXQAgAD0AIAB3AG8AcgBsAGQAWwAyAF0ALgB4AHkAegA7AAoA");

                        ret += EncodedStrings.Decode("IAAgAG0AYQB0ADMAIAB3AG8AcgBsAGQAVABvAFQAYQBuAGcAZQBuAHQAUwBwAGEAYwBlADsACgA=");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAwAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAMwB4ADMAIAAqACAAYgBpAG4AbwByAG0AYQBsACkAOwAKAA==");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAxAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAMwB4ADMAIAAqACAAZwBsAF8ATQB1AGwAdABpAFQAZQB4AEMAbwBvAHIAZAAxAC4AeAB5AHoAKQA7AAoA");
                        ret += EncodedStrings.Decode("IAAgAHcAbwByAGwAZABUAG8AVABhAG4AZwBlAG4AdABTAHAAYQBjAGUAWwAyAF0AIAA9ACAAbgBvAHIAbQBhAGwAaQB6AGUAKAB3AG8AcgBsAGQAMwB4ADMAIAAqACAAZwBsAF8ATgBvAHIAbQBhAGwAKQA7AAoA");

                        AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("bABpAGcAaAB0AFYAZQBjAA=="));
                        AddUniform(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("bABpAGcAaAB0AEQAaQByAA=="));
                        ret += EncodedStrings.Decode("IAAgAGwAaQBnAGgAdABWAGUAYwAgAD0AIABsAGkAZwBoAHQARABpAHIAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");

                        // Same specular addition as NormalMapping.
                        if (useSpecular)
                        {
                            AddVarying(EncodedStrings.Decode("dgBlAGMAMwA="), EncodedStrings.Decode("dgBpAGUAdwBWAGUAYwA="));
                            ret += EncodedStrings.Decode("IAAgAHYAaQBlAHcAVgBlAGMAIAA9ACAAZQB5AGUAVgBlAGMAIAAqACAAdwBvAHIAbABkAFQAbwBUAGEAbgBnAGUAbgB0AFMAcABhAGMAZQA7AAoA");
                        }
                        break;
                    }
            }

            // Fog pieces are added unless DoNotUseFog is set. AddFogCode in the fragment generator
            // tests the same flag, so both shaders add or skip their fog parts together.
            if (!extraModes.Contains(ShaderEffect.ExtraMode.DoNotUseFog))
            {
                // These four pieces always go in when fog is on, ahead of the optional rectangle
                // block.
                ret += EncodedStrings.Decode("IAAgAGYAbABvAGEAdAAgAGYAbwBnAFMAdABhAHIAdAAgAD0AIAAxADIALgA1ADsACgA=");
                ret += EncodedStrings.Decode("IAAgAGYAbABvAGEAdAAgAGYAbwBnAEUAbgBkACAAPQAgADUAMAAuADAAOwAKAA==");
                ret += EncodedStrings.Decode("IAAgAGYAbABvAGEAdAAgAGQAaQBzAHQAYQBuAGMAZQBUAG8AQwBhAG0AZQByAGEAIAA9ACAAbABlAG4AZwB0AGgAKABjAGEAbQBlAHIAYQBQAG8AcwAtAHcAbwByAGwAZABWAGUAcgB0AGUAeABQAG8AcwApADsACgA=");
                ret += EncodedStrings.Decode("IAAgAGYAbABvAGEAdAAgAHoAZgBhAGMAdABvAHIAIAA9ACAAbQBhAHgAKAAwAC4AMAAsACAAKABkAGkAcwB0AGEAbgBjAGUAVABvAEMAYQBtAGUAcgBhACAALQAgAGYAbwBnAFMAdABhAHIAdAApACAALwAgACgAZgBvAGcARQBuAGQAIAAtACAAZgBvAGcAUwB0AGEAcgB0ACkAKQA7AAoA");

                // UseFogRectangle is tested only inside the fog branch, so with DoNotUseFog set it
                // has no effect.
                if (extraModes.Contains(ShaderEffect.ExtraMode.UseFogRectangle))
                {
                    // AddUniformWithDefault takes a third piece of text besides the type and name,
                    // as AddFogCode also uses it.
                    AddUniformWithDefault(EncodedStrings.Decode("dgBlAGMANAA="), EncodedStrings.Decode("ZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUA"), EncodedStrings.Decode("dgBlAGMANAAoADAALgAwACwAIAAwAC4AMAAsACAAMQAyADgALgAwACwAIAAxADIAOAAuADAAKQA="));

                    // The next fourteen pieces are appended as one block and must stay together in
                    // this order.
                    ret += EncodedStrings.Decode("IAAgAGkAZgAgACgAZwBsAF8AVgBlAHIAdABlAHgALgB4ACAALQAgAGYAbwBnAFIAZQBjAHQAYQBuAGcAbABlAC4AeAAgADwAPQAgADAALgAwACAAfAB8AAoA");
                    ret += EncodedStrings.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB5ACAAPAA9ACAAMAAuADAAIAB8AHwACgA=");
                    ret += EncodedStrings.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHgAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB6ACAAPgA9ACAALQAzAC4AMAAgAHwAfAAKAA==");
                    ret += EncodedStrings.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB3ACAAPgA9ACAALQAzAC4AMAApAAoA");
                    ret += EncodedStrings.Decode("IAAgACAAIAB6AGYAYQBjAHQAbwByACAAPQAgADEALgAwADsACgA=");
                    ret += EncodedStrings.Decode("IAAgAGUAbABzAGUAIABpAGYAIAAoAGcAbABfAFYAZQByAHQAZQB4AC4AeAAgAC0AIABmAG8AZwBSAGUAYwB0AGEAbgBnAGwAZQAuAHgAIAA8AD0AIAAxAC4AMAAgAHwAfAAKAA==");
                    ret += EncodedStrings.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB5ACAAPAA9ACAAMQAuADAAIAB8AHwACgA=");
                    ret += EncodedStrings.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHgAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB6ACAAPgA9ACAALQA0AC4AMAAgAHwAfAAKAA==");
                    ret += EncodedStrings.Decode("IAAgACAAIABnAGwAXwBWAGUAcgB0AGUAeAAuAHkAIAAtACAAZgBvAGcAUgBlAGMAdABhAG4AZwBsAGUALgB3ACAAPgA9ACAALQA0AC4AMAApAAoA");
                    ret += EncodedStrings.Decode("IAAgAHsACgA=");
                    ret += EncodedStrings.Decode("IAAgACAAIAB6AGYAYQBjAHQAbwByACAAKwA9ACAAMAAuADMANgA7AAoA");
                    ret += EncodedStrings.Decode("IAAgACAAIABpAGYAIAAoAHoAZgBhAGMAdABvAHIAIAA+ACAAMQAuADAAKQAKAA==");
                    ret += EncodedStrings.Decode("IAAgACAAIAAgACAAegBmAGEAYwB0AG8AcgAgAD0AIAAxAC4AMAA7AAoA");
                    ret += EncodedStrings.Decode("IAAgAH0ACgA=");
                }

                // Registered only when fog is on; the piece after it is the last one of the fog
                // branch.
                AddVarying(EncodedStrings.Decode("ZgBsAG8AYQB0AA=="), EncodedStrings.Decode("ZgBvAGcARgBhAGMAdABvAHIA"));
                ret += EncodedStrings.Decode("IAAgAGYAbwBnAEYAYQBjAHQAbwByACAAPQAgAHoAZgBhAGMAdABvAHIAOwAKAA==");
            }

            // The closing piece for the three continuing transform types and any transform type
            // without a case.
            ret += EncodedStrings.Decode("fQA=");

            // The getters run after every registration of this path, the render-mode and fog
            // branches included, and the result has the same layout as the early returns.
            ret = GetUniformDeclarations() + EncodedStrings.Decode("CgA=") + GetVaryingDeclarations() + EncodedStrings.Decode("CgA=") + ret;

            return ret;
        }
    }
}
