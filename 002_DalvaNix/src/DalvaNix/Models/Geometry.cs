/*
 * LoadCollada gathers elements by id and builds meshes, animation value arrays and the node tree
 * from them. The binary path reads the mesh list first and hands it to the tree's own loader. Both
 * paths end with GenerateMatrixCache and loaded set. Save writes the binary form in the order Load
 * reads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DalvaNix.Graphic;

namespace DalvaNix.Models {
  /// <summary>
  /// A model: meshes in an animated GeometryNode tree, loaded from a Collada file (.dae) or from
  /// the binary form Save writes (any other name).
  /// </summary>
  public class Geometry : IGameContent {
    private string name = "";
    private bool loaded;
    internal GeometryNode rootNode;

    public string Name {
      get { return name; }
    }

    public bool Loaded {
      get { return loaded; }
    }

    public GeometryNode RootNode {
      get { return rootNode; }
    }

    public void Load(string filename) {
      // The name is set before any reading, so it changes even if loading then throws.
      // "Units/Tank.DAE" gives "Tank", and the lowercase compare sends ".DAE" to LoadCollada as
      // well.
      name = Path.GetFileNameWithoutExtension(filename);
      if (Path.GetExtension(filename).ToLowerInvariant() == ".dae")
        LoadCollada(filename);
      else
        using (BinaryReader reader = new BinaryReader(File.OpenRead(filename))) {
          List<Mesh> meshes = new List<Mesh>();
          // The count comes first, and every mesh must be read before the tree, because
          // rootNode.Load receives the finished list. A count of 0 reads no mesh.
          for (int count = reader.ReadInt32(); meshes.Count < count; )
            meshes.Add(Mesh.Load(reader));
          rootNode = new GeometryNode();
          rootNode.Load(reader, null, meshes);
        }
      rootNode.GenerateMatrixCache();
      loaded = true;
    }

    /// <summary>
    /// Reads the geometries into meshes by geometry id, each animation channel's output values by
    /// the channel's target, and the first visual scene, whose nodes become the root's children.
    /// </summary>
    private void LoadCollada(string filename) {
      XmlDocument document = new XmlDocument();
      document.Load(filename);
      Dictionary<string, XmlElement> elementsById = new Dictionary<string, XmlElement>();
      // Indexes every element that has an id, in document order; a repeated id keeps the last
      // element.
      foreach (XmlElement element in document.GetElementsByTagName("*"))
        if (element.HasAttribute("id"))
          elementsById[element.GetAttribute("id")] = element;
      Dictionary<string, List<Mesh>> meshes = new Dictionary<string, List<Mesh>>();
      foreach (XmlElement geometry in document.GetElementsByTagName("geometry"))
        meshes[geometry.GetAttribute("id")] = Mesh.FromXml(geometry, elementsById);
      Dictionary<string, float[]> animations = new Dictionary<string, float[]>();
      foreach (XmlElement channel in document.GetElementsByTagName("channel")) {
        // Substring(1) drops the leading '#' of a Collada local reference. An id missing from the
        // index throws KeyNotFoundException.
        XmlElement sampler = elementsById[channel.GetAttribute("source").Substring(1)];
        // Only the sampler's OUTPUT input is read; two channels with the same target keep the
        // later one's values.
        foreach (XmlElement input in sampler.GetElementsByTagName("input"))
          if (input.GetAttribute("semantic") == "OUTPUT")
            animations[channel.GetAttribute("target")] =
              Mesh.ReadSource(elementsById[input.GetAttribute("source").Substring(1)]);
      }
      rootNode = GeometryNode.FromXml(document.GetElementsByTagName("visual_scene")[0], meshes, animations);
    }

    /// <summary>
    /// Writes the meshes (each name once), then the node tree.
    /// </summary>
    public void Save(string filename) {
      List<Mesh> meshes = new List<Mesh>();
      // Walks the tree depth-first from the root. A mesh whose name was already collected is
      // skipped, so of two meshes named "a" only the first one met is written.
      CollectMeshes(rootNode, meshes);
      using (BinaryWriter writer = new BinaryWriter(File.Create(filename))) {
        writer.Write(meshes.Count);
        foreach (Mesh mesh in meshes)
          mesh.Save(writer);
        rootNode.Save(writer);
      }
    }

    private static void CollectMeshes(GeometryNode node, List<Mesh> meshes) {
      foreach (Mesh mesh in node.meshList) {
        bool collected = false;
        foreach (Mesh other in meshes)
          collected |= other.name == mesh.name;
        if (!collected)
          meshes.Add(mesh);
      }
      foreach (GeometryNode childNode in node.childNodes)
        CollectMeshes(childNode, meshes);
    }

    public void CloneFrom(IGameContent objectToCloneFrom) {
      Geometry other = (Geometry)objectToCloneFrom;
      name = other.name;
      rootNode = other.rootNode.Clone();
      rootNode.GenerateMatrixCache();
      loaded = true;
    }

    public void Update(int frame) {
      rootNode.Update(frame);
    }

    public void Render(Matrix renderMatrix) {
      rootNode.Render(renderMatrix, true);
    }

    public void Dispose() {
      // rootNode stays null until a load or clone has run; loaded is cleared either way.
      if (rootNode != null)
        rootNode.Dispose();
      loaded = false;
    }
  }
}
