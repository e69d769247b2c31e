/*
 * Loads a COLLADA cube scene into Geometry and checks its node tree, frame counts, meshes and
 * animated matrices. It also checks that loading works under a culture with a decimal comma, and
 * that channels of different frame counts are rejected. Other tests cover saving and reloading,
 * cloning, rendering into a screen rectangle through GeometryRenderOnScreenManager, and drawing
 * the oriented box edges. Matrices are compared through the 16 floats Matrix.Save writes, and node
 * trees are compared recursively with AssertSameTree.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using DalvaNix.Game;
using DalvaNix.Graphic;
using DalvaNix.Helpers;
using DalvaNix.Models;
using Xunit;

// Shares the renderer stand-in's log (env OPENGL32_LOG) with other classes of this collection.
[Collection("OpenGL32 log")]
public class ModelTests
{
    /// <summary>
    /// CallerFilePath gives this source file's compile-time path, so the data is found next to the
    /// source, not in the output folder.
    /// </summary>
    static string CubeFile([CallerFilePath] string source = "") => Path.Combine(Path.GetDirectoryName(source), "data", "cube.dae");

    static Geometry Load(string file)
    {
        Geometry geometry = new Geometry();
        geometry.Load(file);
        return geometry;
    }

    /// <summary>
    /// Reads back the first 16 floats that Save wrote; the comparison depends on Save writing them
    /// first.
    /// </summary>
    static float[] Floats(Matrix m)
    {
        MemoryStream stream = new MemoryStream();
        m.Save(new BinaryWriter(stream));
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream);
        return Enumerable.Range(0, 16).Select(i => reader.ReadSingle()).ToArray();
    }

    static void AssertMatrix(Matrix expected, Matrix actual)
    {
        float[] e = Floats(expected), a = Floats(actual);
        for (int i = 0; i < 16; i++)
            Assert.Equal(e[i], a[i], 4);
    }

    /// <summary>
    /// Compares names, the matrices from the latest Update, mesh names, all vertex attributes and
    /// triangle indices, then the children pairwise in order.
    /// </summary>
    static void AssertSameTree(GeometryNode a, GeometryNode b)
    {
        Assert.Equal(a.Name, b.Name);
        AssertMatrix(a.CurrentModelMatrix, b.CurrentModelMatrix);
        Assert.Equal(a.meshList.Select(m => m.name), b.meshList.Select(m => m.name));
        Assert.Equal(a.meshList.SelectMany(m => m.positions.Concat(m.normals).Concat(m.texCoords)),
            b.meshList.SelectMany(m => m.positions.Concat(m.normals).Concat(m.texCoords)));
        Assert.Equal(a.meshList.SelectMany(m => m.triangles), b.meshList.SelectMany(m => m.triangles));
        Assert.Equal(a.childNodes.Count, b.childNodes.Count);
        for (int i = 0; i < a.childNodes.Count; i++)
            AssertSameTree(a.childNodes[i], b.childNodes[i]);
    }

    [Fact]
    public void Load_ReadsTreeAndAnimation_InAnyCulture_RejectsChannelsOfDifferentFrameCounts()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); // "0.5" is not a half there
        Geometry geometry;
        // The culture is restored in finally, so a failing Load does not leave later tests running
        // under de-DE.
        try { geometry = Load(CubeFile()); }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
        GeometryNode scene = geometry.rootNode, box = scene.childNodes[0], lamp = box.childNodes[0];
        Assert.Equal(new[] { "Scene", "Box", "Lamp" }, new[] { scene.Name, box.Name, lamp.Name });
        Assert.Equal(new[] { 1, 4, 4 }, new[] { scene.FrameCount, box.FrameCount, lamp.FrameCount });
        // There are 36 indices for 12 triangles: two for each of the cube's six faces.
        Assert.Equal(36, box.meshList.Single().triangles.Length);
        Assert.Equal(24 * 3, box.meshList[0].positions.Length); // 6 faces x 4 corners, each own normal

        // At frame 2, Box's matrix is its translation followed by a 60° turn about Z.
        geometry.Update(2);
        Matrix expected = Matrix.Translate(0.5f, 2, 3) * Matrix.RotateRad(new Vector3(0, 0, 1), MathHelper.DegToRad(60));
        AssertMatrix(expected, box.CurrentModelMatrix);
        // Lamp's world matrix is Box's matrix multiplied by its own 2-unit offset along Z.
        AssertMatrix(expected * Matrix.Translate(0, 0, 2), lamp.CurrentModelMatrix);
        // The node's own translate is not turned by its rotation, and the child hangs 2 above it.
        Matrix world = lamp.CurrentModelMatrix;
        // The translation row reads (0.5, 2, 3 + 2), within the 1e-4 tolerance of Close.
        Assert.Equal(new[] { 0.5f, 2, 5 }, new[] { world[3, 0], world[3, 1], world[3, 2] }, new Close());

        // A second channel on Box, moving its translate's X over 3 frames, against the 4 of rotateZ.
        string file = Path.Combine(Path.GetTempPath(), "ModelTests-mixed.dae");
        // Adds a three-value channel on Box/translate.X beside the existing four-frame rotateZ
        // channel, so the load must fail and name the other channel.
        File.WriteAllText(file, File.ReadAllText(CubeFile()).Replace("</library_animations>",
            "<animation><source id='x'><float_array>1 2 3</float_array></source><sampler id='xs'>" +
            "<input semantic='OUTPUT' source='#x'/></sampler><channel source='#xs' target='Box/translate.X'/>" +
            "</animation></library_animations>"));
        Exception error = Assert.Throws<InvalidOperationException>(() => Load(file));
        File.Delete(file);
        Assert.Contains("Box/rotateZ", error.Message);
    }

    [Fact]
    public void SaveLoad_KeepsTree_CloneFrom_IsIndependent()
    {
        Geometry geometry = Load(CubeFile()), clone = new Geometry();
        string file = Path.GetTempFileName();
        geometry.Save(file);
        Geometry loaded = Load(file);
        File.Delete(file);
        clone.CloneFrom(geometry);
        foreach (Geometry copy in new[] { loaded, clone })
        {
            // The original is updated to the same frame before each comparison, so both trees hold
            // frame-3 matrices.
            geometry.Update(3);
            copy.Update(3);
            AssertSameTree(geometry.rootNode, copy.rootNode);
        }

        clone.rootNode.childNodes[0].Visible = false;
        // Hiding Box makes its child Lamp report itself hidden too, while the original tree stays
        // visible and keeps its own mesh objects.
        Assert.False(clone.rootNode.childNodes[0].childNodes[0].Visible);
        Assert.True(geometry.rootNode.childNodes[0].Visible && geometry.rootNode.childNodes[0].childNodes[0].Visible);
        Assert.NotSame(geometry.rootNode.childNodes[0].meshList[0], clone.rootNode.childNodes[0].meshList[0]);
    }

    [Fact]
    public void OnScreen_DrawsCubeIntoRectangle_ClearEmpties_OBBsDrawBoxEdges()
    {
        Geometry geometry = Load(CubeFile());
        string[] lines = RendererLog.Lines(() =>
        {
            GeometryRenderOnScreenManager.Add(geometry, new Rectangle(10, 20, 100, 50));
            GeometryRenderOnScreenManager.Render();
            GeometryRenderOnScreenManager.Render(); // the list is empty now
        });
        // The GL viewport counts from the bottom, so a rectangle from y 20 with height 50 starts
        // at Height − 70.
        int viewport = Array.IndexOf(lines, "glViewport(10, " + (BaseGame.Height - 70) + ", 100, 50)");
        int begin = Array.IndexOf(lines, "glBegin(4)"), end = Array.IndexOf(lines, "glEnd()", begin);
        Assert.True(viewport >= 0 && viewport < begin);
        // The 36 vertices between glBegin(4) and its glEnd are the cube's 12 triangles.
        Assert.Equal(36, lines.Skip(begin).Take(end - begin).Count(l => l.StartsWith("glVertex3f(")));
        // There is only one glBegin(4) over both Render calls, because the first Render emptied
        // the list.
        Assert.Single(lines, "glBegin(4)");

        Assert.DoesNotContain("glBegin(4)", RendererLog.Lines(() =>
        {
            GeometryRenderOnScreenManager.Add(geometry, new Rectangle(10, 20, 100, 50));
            // Clear drops the added geometry, so this Render draws no triangles.
            GeometryRenderOnScreenManager.Clear();
            GeometryRenderOnScreenManager.Render();
        }));

        // Substring(11) skips "glVertex3f(", and the values are parsed invariantly to match the
        // log's decimal points.
        float[][] corners = RendererLog.Lines(() => geometry.RootNode.RenderOBBs(Matrix.Identity)).Where(l => l.StartsWith("glVertex3f(")).Select(l =>
            l.Substring(11).TrimEnd(')').Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
        // The 24 points are 12 edges drawn as point pairs; every coordinate is ±1, each edge
        // changes one axis, and no edge repeats.
        Assert.Equal(24, corners.Length);
        Assert.All(corners, c => Assert.All(c, v => Assert.Equal(1, Math.Abs(v))));
        for (int i = 0; i < 24; i += 2) // each edge runs along one axis
            Assert.Equal(1, Enumerable.Range(0, 3).Count(k => corners[i][k] != corners[i + 1][k]));
        Assert.Equal(12, Enumerable.Range(0, 12).Select(i => string.Join(",", corners[2 * i].Concat(corners[2 * i + 1]))).Distinct().Count());
    }
}

class Close : System.Collections.Generic.IEqualityComparer<float>
{
    public bool Equals(float a, float b) => Math.Abs(a - b) < 1e-4f;
    /// <summary>
    /// Every value hashes alike, so set operations fall back on Equals and its 1e-4 tolerance.
    /// </summary>
    public int GetHashCode(float value) => 0;
}
