/*
 * Builds ShaderEffect sources for several render, transform and material modes and checks their
 * structure rather than their exact text. Split separates the leading declaration lines from the
 * body, Name extracts the declared name, and Uses looks for it as a whole word. The checks cover
 * several properties. Names are declared once and used. Each source has one main. Vertex and
 * fragment varyings match. Fog options remove or add exactly their lines. Water sources match
 * ShaderGenerator's output, including its SM20 variant. The blur vertex shader ignores the scene
 * modes. The fixed-function variant declares every uniform its body uses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DalvaNix.OpenGL;
using DalvaNix.ShaderGeneration;
using DalvaNix.Shaders;
using Xunit;
using static DalvaNix.Shaders.ShaderEffect;

// The shader text is hidden in the sources: these tests look at its structure, the declaration lines
// at the top ("uniform TYPE NAME[ = VALUE];", "varying TYPE NAME;") and the body.
public class ShaderTests
{
    const MaterialMode Diffuse = MaterialMode.DiffuseSpecular;
    /// <summary>
    /// The groups are the keyword, the name, an optional array suffix and an optional initializer;
    /// for "uniform float a[4];" the name is "a".
    /// </summary>
    static readonly Regex declaration = new Regex(@"^(uniform|varying) \w+ (\w+)(\[[^\]]*\])?( = [^;]+)?;$");

    static (string[] Head, string Body) Split(string source)
    {
        string[] lines = source.Split('\n');
        int body = 0;
        while (lines[body] == "" || declaration.IsMatch(lines[body])) body++;
        return (lines.Take(body).Where(l => l != "").ToArray(), string.Join("\n", lines.Skip(body)));
    }

    static string Name(string declarationLine) => declaration.Match(declarationLine).Groups[2].Value;
    /// <summary>
    /// \b keeps a name such as "fog" from matching "fogColor"; names are \w+, so they need no regex
    /// escaping.
    /// </summary>
    static bool Uses(string body, string name) => Regex.IsMatch(body, @"\b" + name + @"\b");
    static string[] Varyings(string source) => Split(source).Head.Where(l => l.StartsWith("varying ")).ToArray();

    static void AssertDeclaredOnceAndOneMain(string source)
    {
        var (head, body) = Split(source);
        // The distinct names equal the full list only when no name is declared twice.
        Assert.Equal(head.Select(Name).Distinct(), head.Select(Name));
        // (?m) makes ^ match at every line, so a declaration left anywhere in the body fails.
        Assert.DoesNotMatch(@"(?m)^(uniform|varying) ", body);
        Assert.Single(Regex.Matches(body, @"\bmain\s*\("));
    }

    [Fact]
    public void ShaderEffectSimpleDeclaresWhatItsVertexShaderUsesAndHandsTheVaryingsOn()
    {
        var effect = new ShaderEffect(RenderMode.Simple, TransformType.WorldMatrix, Diffuse);
        var (head, body) = Split(effect.VertexShaderSource);
        // Every declared name must appear in the body; the line is passed as the failure message.
        Assert.All(head, line => Assert.True(Uses(body, Name(line)), line));
        AssertDeclaredOnceAndOneMain(effect.VertexShaderSource);
        AssertDeclaredOnceAndOneMain(effect.FragmentShaderSource);
        // Vertex and fragment shaders must declare the same varyings in the same order.
        Assert.Equal(Varyings(effect.VertexShaderSource), Varyings(effect.FragmentShaderSource));

        // Without fog, fog's lines (and its varying) are gone and nothing else changes.
        string noFog = new ShaderEffect(RenderMode.Simple, TransformType.WorldMatrix, Diffuse,
            ExtraMode.DoNotUseFog).VertexShaderSource;
        var lines = new HashSet<string>(effect.VertexShaderSource.Split('\n'));
        var noFogLines = new HashSet<string>(noFog.Split('\n'));
        // The no-fog lines must be a proper subset of the fog version's lines, and exactly one
        // varying must be missing.
        Assert.ProperSubset(lines, noFogLines);
        Assert.Single(Varyings(effect.VertexShaderSource).Except(Varyings(noFog)));
    }

    [Fact]
    public void ShaderEffectWaterTakesTheWaterShadersAndTheSM20VertexShaderOnASM20Card()
    {
        var modes = new ExtraMode[0];
        var water = new ShaderEffect(RenderMode.WaterWaves, TransformType.WorldMatrix, Diffuse);
        var generator = new ShaderGenerator(RenderMode.WaterWaves, TransformType.WorldMatrix, Diffuse, modes);
        Assert.Equal(generator.GenerateWaterVertexShader(), water.VertexShaderSource);
        Assert.Equal(generator.GenerateWaterFragmentShader(), water.FragmentShaderSource);
        Assert.Equal(Varyings(water.VertexShaderSource), Varyings(water.FragmentShaderSource));

        string sm20;
        // The static flag is reset in finally, so other tests always build non-SM20 shaders.
        GLEx.onlyUseSM20 = true;
        try { sm20 = new ShaderEffect(RenderMode.WaterWaves, TransformType.WorldMatrix, Diffuse).VertexShaderSource; }
        finally { GLEx.onlyUseSM20 = false; }
        Assert.Equal(new ShaderGenerator(RenderMode.WaterWaves, TransformType.WorldMatrix, Diffuse, modes)
            .GenerateWaterVertexShaderSM20(), sm20);
        // The SM20 one is the shorter: fewer wave terms, nothing of its own.
        Assert.ProperSubset(new HashSet<string>(water.VertexShaderSource.Split('\n')), new HashSet<string>(sm20.Split('\n')));
        AssertDeclaredOnceAndOneMain(sm20);
    }

    [Fact]
    public void ShaderFogRectangleIsAUniformWithItsDefaultValue()
    {
        foreach (RenderMode mode in new[] { RenderMode.WaterWaves, RenderMode.Simple })
        {
            string plain = new ShaderEffect(mode, TransformType.WorldMatrix, Diffuse).VertexShaderSource;
            string source = new ShaderEffect(mode, TransformType.WorldMatrix, Diffuse,
                ExtraMode.UseFogRectangle).VertexShaderSource;
            var (head, body) = Split(source);
            // Turning on the fog rectangle adds exactly one declaration, with a default value, and
            // the body uses it.
            string added = Assert.Single(head.Except(Split(plain).Head));
            Assert.Matches(@"^uniform \w+ \w+ = .+;$", added);
            Assert.True(Uses(body, Name(added)));
        }
    }

    [Fact]
    public void ShaderPostScreenBlurHasItsOwnShortVertexShader()
    {
        string blur = new ShaderEffect(RenderMode.Simple, TransformType.PostScreenBlurHorizontal, Diffuse).VertexShaderSource;
        AssertDeclaredOnceAndOneMain(blur);
        // The blur shader is shorter than the ordinary world-matrix shader.
        Assert.True(blur.Length < new ShaderEffect(RenderMode.Simple, TransformType.WorldMatrix, Diffuse).VertexShaderSource.Length);
        // Its own: the scene's modes do not reach it, the blur direction does.
        Assert.Equal(blur, new ShaderEffect(RenderMode.NormalMapping, TransformType.PostScreenBlurHorizontal, MaterialMode.Specular,
            ExtraMode.UseFogRectangle, ExtraMode.UseCloudTexture).VertexShaderSource);
        // Only the blur direction changes the blur source.
        Assert.NotEqual(blur, new ShaderEffect(RenderMode.Simple, TransformType.PostScreenBlurVertical, Diffuse).VertexShaderSource);
    }

    [Fact]
    public void ShaderFixedFunctionWayDeclaresTheUniformsItsBodyUses()
    {
        foreach (RenderMode mode in new[] { RenderMode.Simple, RenderMode.NormalMapping, RenderMode.ReflectionWithNormalMap })
        {
            var (head, body) = Split(new ShaderEffect(mode, TransformType.FixedFunctionWay, Diffuse).VertexShaderSource);
            // For each render mode, every uniform that the world-matrix variant declares and the
            // fixed-function body uses must also be declared in the fixed-function head.
            var uniforms = Split(new ShaderEffect(mode, TransformType.WorldMatrix, Diffuse).VertexShaderSource).Head
                .Where(l => l.StartsWith("uniform ")).Select(Name);
            Assert.All(uniforms.Where(name => Uses(body, name)), name => Assert.Contains(name, head.Select(Name)));
        }
    }
}
