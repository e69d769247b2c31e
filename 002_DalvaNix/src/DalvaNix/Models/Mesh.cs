using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DalvaNix.Graphic;
using DalvaNix.Helpers;

namespace DalvaNix.Models {
  /// <summary>
  /// Triangles read from a Collada mesh. Per vertex: a position, a normal and a texture coordinate
  /// (3, 3 and 2 floats; normals and texture coordinates are empty when the file has none);
  /// triangles holds three vertex indices per triangle.
  /// </summary>
  public class Mesh : IDisposable {
    private static readonly string[] Semantics = { "POSITION", "NORMAL", "TEXCOORD" };
    private static readonly int[] Sizes = { 3, 3, 2 };

    internal string name = "";
    internal float[] positions = new float[0], normals = new float[0], texCoords = new float[0];
    internal int[] triangles = new int[0];
    internal Vector3 boundingbox_min, boundingbox_max;
    internal Material material = new Material();

    /// <summary>
    /// Queues the mesh for RenderManager in its material's colour, placed by renderMatrix.
    /// </summary>
    public void Render(Matrix renderMatrix) {
      RenderManager.Add(this, renderMatrix, material.diffuseColor);
    }

    public void Render(Matrix renderMatrix, Color unitColorAndAlpha) {
      RenderManager.Add(this, renderMatrix, unitColorAndAlpha);
    }

    internal void Draw() {
      OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_TRIANGLES);
      foreach (int i in triangles) {
        if (normals.Length > 0)
          OpenGL.OpenGL.glNormal3f(normals[i * 3], normals[i * 3 + 1], normals[i * 3 + 2]);
        if (texCoords.Length > 0)
          OpenGL.OpenGL.glTexCoord2f(texCoords[i * 2], texCoords[i * 2 + 1]);
        OpenGL.OpenGL.glVertex3f(positions[i * 3], positions[i * 3 + 1], positions[i * 3 + 2]);
      }
      OpenGL.OpenGL.glEnd();
    }

    /// <summary>
    /// A copy of its own (the vertex data, never changed after loading, is shared).
    /// </summary>
    internal Mesh Clone() {
      Mesh clone = (Mesh)MemberwiseClone();
      clone.material = new Material();
      clone.material.diffuseColor = material.diffuseColor;
      return clone;
    }

    /// <summary>
    /// A copy that keeps its triangles only if it is the mesh named mechanicsNameToStay.
    /// </summary>
    internal Mesh Clone(string mechanicsNameToStay) {
      Mesh clone = Clone();
      if (name != mechanicsNameToStay)
        clone.triangles = new int[0];
      return clone;
    }

    public void Dispose() {
      positions = normals = texCoords = new float[0];
      triangles = new int[0];
    }

    /// <summary>
    /// The values of a Collada source's float_array.
    /// </summary>
    internal static float[] ReadSource(XmlElement source) {
      return StringHelper.ConvertStringToFloatArray(source["float_array"].InnerText);
    }

    /// <summary>
    /// One mesh per triangles element of a Collada geometry, named by the geometry's id (and the
    /// element's number after the first). Each corner of p holds one index per input offset;
    /// corners with the same indices share a vertex.
    /// </summary>
    internal static List<Mesh> FromXml(XmlElement geometry, Dictionary<string, XmlElement> elementsById) {
      List<Mesh> meshes = new List<Mesh>();
      foreach (XmlElement part in geometry.GetElementsByTagName("triangles")) {
        float[][] data = new float[3][];
        int[] dataStride = new int[3], dataOffset = new int[3];
        int stride = 0;
        foreach (XmlElement input in part.GetElementsByTagName("input")) {
          int offset = int.Parse(input.GetAttribute("offset"));
          stride = Math.Max(stride, offset + 1);
          XmlElement source = elementsById[input.GetAttribute("source").Substring(1)];
          // VERTEX names the vertices element, whose inputs (POSITION and maybe more) share its offset.
          System.Collections.IEnumerable usedInputs = input.GetAttribute("semantic") == "VERTEX" ?
            (System.Collections.IEnumerable)source.GetElementsByTagName("input") : new[] { input };
          foreach (XmlElement used in usedInputs) {
            int kind = Array.IndexOf(Semantics, used.GetAttribute("semantic"));
            if (kind < 0)
              continue;
            XmlElement usedSource = elementsById[used.GetAttribute("source").Substring(1)];
            data[kind] = ReadSource(usedSource);
            dataStride[kind] = int.Parse(((XmlElement)usedSource.GetElementsByTagName("accessor")[0]).GetAttribute("stride"));
            dataOffset[kind] = offset;
          }
        }
        int[] p = Array.ConvertAll(part["p"].InnerText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        List<float>[] vertices = { new List<float>(), new List<float>(), new List<float>() };
        Dictionary<string, int> vertexByCorner = new Dictionary<string, int>();
        List<int> triangles = new List<int>();
        for (int corner = 0; corner + stride <= p.Length; corner += stride) {
          string key = "";
          for (int kind = 0; kind < 3; kind++)
            if (data[kind] != null)
              key += p[corner + dataOffset[kind]] + " ";
          int index;
          if (!vertexByCorner.TryGetValue(key, out index)) {
            index = vertexByCorner[key] = vertexByCorner.Count;
            for (int kind = 0; kind < 3; kind++)
              for (int i = 0; data[kind] != null && i < Sizes[kind]; i++)
                vertices[kind].Add(data[kind][p[corner + dataOffset[kind]] * dataStride[kind] + i]);
          }
          triangles.Add(index);
        }
        Mesh mesh = new Mesh();
        mesh.name = geometry.GetAttribute("id") + (meshes.Count > 0 ? "." + meshes.Count : "");
        mesh.positions = vertices[0].ToArray();
        mesh.normals = vertices[1].ToArray();
        mesh.texCoords = vertices[2].ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.CalculateBoundingBox();
        meshes.Add(mesh);
      }
      return meshes;
    }

    private void CalculateBoundingBox() {
      boundingbox_min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
      boundingbox_max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
      for (int i = 0; i < positions.Length; i += 3) {
        boundingbox_min = new Vector3(Math.Min(boundingbox_min.X, positions[i]),
          Math.Min(boundingbox_min.Y, positions[i + 1]), Math.Min(boundingbox_min.Z, positions[i + 2]));
        boundingbox_max = new Vector3(Math.Max(boundingbox_max.X, positions[i]),
          Math.Max(boundingbox_max.Y, positions[i + 1]), Math.Max(boundingbox_max.Z, positions[i + 2]));
      }
    }

    internal void Save(BinaryWriter writer) {
      writer.Write(name);
      foreach (float[] values in new[] { positions, normals, texCoords }) {
        writer.Write(values.Length);
        foreach (float value in values)
          writer.Write(value);
      }
      writer.Write(triangles.Length);
      foreach (int index in triangles)
        writer.Write(index);
    }

    internal static Mesh Load(BinaryReader reader) {
      Mesh mesh = new Mesh();
      mesh.name = reader.ReadString();
      float[][] arrays = new float[3][];
      for (int a = 0; a < 3; a++) {
        arrays[a] = new float[reader.ReadInt32()];
        for (int i = 0; i < arrays[a].Length; i++)
          arrays[a][i] = reader.ReadSingle();
      }
      mesh.positions = arrays[0];
      mesh.normals = arrays[1];
      mesh.texCoords = arrays[2];
      mesh.triangles = new int[reader.ReadInt32()];
      for (int i = 0; i < mesh.triangles.Length; i++)
        mesh.triangles[i] = reader.ReadInt32();
      mesh.CalculateBoundingBox();
      return mesh;
    }
  }
}
