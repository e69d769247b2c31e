/*
 * Holds a tree of transform nodes that carry per-frame model matrices and meshes, and renders it,
 * builds it from XML and saves or loads it in binary form. FromXml builds the tree from XML,
 * folding static and animated transforms into each node's matrix array; Load and Save read and
 * write the same tree. GenerateMatrixCache should run from the root after the parents are linked,
 * since each node's cache builds on its parent's; Update then picks a frame and Render composes
 * matrices up the parent chain. A static manager queues geometries and draws each into its own
 * screen rectangle with a fixed camera and light.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using DalvaNix.Xml;
using DalvaNix.Helpers;
using DalvaNix.Graphic;
using DalvaNix.Graphic.Primitives;

namespace DalvaNix.Models {
  /// <summary>
  /// Each node owns one matrix per animation frame, and a node with a single matrix is static; the
  /// meshes and child nodes hang off it.
  /// </summary>
  public class GeometryNode : IDisposable {
    private int currentFrame;
    internal bool noMatrixCache;
    /// <summary>
    /// When set, holds this node's matrices already multiplied with those of the ancestors folded
    /// into it, and cachedParent names the first ancestor not yet folded in.
    /// </summary>
    private Matrix[] cachedMatrices;
    private GeometryNode cachedParent;
    internal GeometryNode parent;
    internal string name = "";
    internal Matrix[] modelMatrices = new Matrix[] { Matrix.Identity };
    internal List<Mesh> meshList = new List<Mesh>();
    internal List<GeometryNode> childNodes = new List<GeometryNode>();
    internal bool isVisible = true;

    public string Name {
      get { return name; }
    }

    public int FrameCount {
      // Uses the cache length when a cache exists, because the cache may be longer than
      // modelMatrices after merging with a parent's frames.
      get {
        if (cachedMatrices != null)
          return cachedMatrices.Length;
        return modelMatrices.Length;
      }
    }

    public Matrix CurrentMatrix {
      get { return modelMatrices[currentFrame % modelMatrices.Length]; }
    }

    public Matrix CurrentModelMatrix {
      // Walks up to the root, multiplying each level on the left, so the result is root * ... *
      // this. A cached level jumps straight to cachedParent, skipping the ancestors already baked
      // into its cache.
      get {
        Matrix matrix = Matrix.Identity;
        GeometryNode node = this;
        do {
          if (node.cachedMatrices != null) {
            matrix = node.cachedMatrices[node.currentFrame] * matrix;
            node = node.cachedParent;
          } else {
            matrix = node.CurrentMatrix * matrix;
            node = node.parent;
          }
        } while (node != null);
        return matrix;
      }
    }

    internal int MeshCount {
      get { return meshList.Count; }
    }

    public bool Visible {
      // Setting the flag also sets it on every descendant, so hiding a parent hides the whole
      // subtree.
      get { return isVisible; }
      set {
        isVisible = value;
        foreach (GeometryNode childNode in childNodes) {
          childNode.Visible = value;
        }
      }
    }

    /// <summary>
    /// Each node wraps the raw frame number by its own frame count, so children with different
    /// lengths loop on their own. For example, with 10 frames, frame 23 gives 3. The number is
    /// passed on unwrapped.
    /// </summary>
    public void Update(int framenumber) {
      currentFrame = framenumber % FrameCount;
      for (int i = 0; i < childNodes.Count; i++) {
        childNodes[i].Update(framenumber);
      }
    }

    /// <summary>
    /// Children get the same renderMatrix rather than a combined one, because CurrentModelMatrix
    /// already includes every ancestor's transform.
    /// </summary>
    public void Render(Matrix renderMatrix, bool recursive) {
      if (!isVisible)
        return;
      if (meshList.Count > 0) {
        Matrix matrix = renderMatrix * CurrentModelMatrix;
        foreach (Mesh mesh in meshList) {
          mesh.Render(matrix);
        }
      }
      if (recursive) {
        foreach (GeometryNode childNode in childNodes) {
          childNode.Render(renderMatrix, recursive);
        }
      }
    }

    /// <summary>
    /// Same traversal as the other overload, but it passes a color and alpha on to every mesh.
    /// </summary>
    public void Render(Matrix renderMatrix, Color unitColorAndAlpha, bool recursive) {
      if (!isVisible)
        return;
      if (meshList.Count > 0) {
        Matrix matrix = renderMatrix * CurrentModelMatrix;
        foreach (Mesh mesh in meshList) {
          mesh.Render(matrix, unitColorAndAlpha);
        }
      }
      if (recursive) {
        foreach (GeometryNode childNode in childNodes) {
          childNode.Render(renderMatrix, unitColorAndAlpha, recursive);
        }
      }
    }

    /// <summary>
    /// Always recurses. It draws one box per mesh from that mesh's bounding-box corners, in the
    /// node's full transform.
    /// </summary>
    public void RenderOBBs(Matrix renderMatrix) {
      if (!isVisible)
        return;
      Matrix matrix = renderMatrix * CurrentModelMatrix;
      foreach (Mesh mesh in meshList) {
        SelectionBox.Render(matrix, mesh.boundingbox_min, mesh.boundingbox_max, Color.LightOrange);
      }
      foreach (GeometryNode childNode in childNodes) {
        childNode.RenderOBBs(renderMatrix);
      }
    }

    /// <summary>
    /// Returns Identity for a hidden or meshless node, otherwise the same matrix Render would use.
    /// </summary>
    public Matrix GetRenderFastMatrix(Matrix renderMatrix) {
      if (!isVisible || meshList.Count == 0)
        return Matrix.Identity;
      return renderMatrix * CurrentModelMatrix;
    }

    /// <summary>
    /// Must run top-down, which the recursion at the end ensures, so that the parent's cache is
    /// ready first. With no usable parent cache, the node reuses its own array and keeps the real
    /// parent as the next level to walk. Otherwise it merges frames: with a parent cache of 4 and 2
    /// own frames, it builds 4 entries, entry 3 being parent[3] * model[1]. It then skips to the
    /// parent's cachedParent.
    /// </summary>
    public void GenerateMatrixCache() {
      if (noMatrixCache) {
        cachedMatrices = null;
        cachedParent = null;
      } else if (parent == null || parent.cachedMatrices == null) {
        cachedMatrices = modelMatrices;
        cachedParent = parent;
      } else {
        int maxFrames = Math.Max(parent.cachedMatrices.Length, modelMatrices.Length);
        cachedMatrices = new Matrix[maxFrames];
        for (int i = 0; i < maxFrames; i++) {
          cachedMatrices[i] = parent.cachedMatrices[i % parent.cachedMatrices.Length] *
            modelMatrices[i % modelMatrices.Length];
        }
        cachedParent = parent.cachedParent;
      }
      for (int i = 0; i < childNodes.Count; i++) {
        childNodes[i].GenerateMatrixCache();
      }
    }

    /// <summary>
    /// Deep copy: meshes go through Mesh.Clone, children are cloned recursively and re-parented to
    /// the copy, and the matrix array is copied. The root copy has no parent and no matrix cache,
    /// so it composes through its parent chain until GenerateMatrixCache runs.
    /// </summary>
    internal GeometryNode Clone() {
      GeometryNode clone = new GeometryNode();
      clone.name = name;
      clone.meshList = new List<Mesh>();
      foreach (Mesh mesh in meshList) {
        clone.meshList.Add(mesh.Clone());
      }
      foreach (GeometryNode childNode in childNodes) {
        GeometryNode newChild = childNode.Clone();
        clone.childNodes.Add(newChild);
        newChild.parent = clone;
      }
      clone.isVisible = isVisible;
      clone.modelMatrices = modelMatrices.Clone() as Matrix[];
      clone.noMatrixCache = noMatrixCache;
      clone.currentFrame = currentFrame;
      return clone;
    }

    /// <summary>
    /// Same as Clone(), except that the string argument is passed to Mesh.Clone for every mesh in
    /// the subtree.
    /// </summary>
    internal GeometryNode Clone(string MechanicsNameToStay) {
      GeometryNode clone = new GeometryNode();
      clone.name = name;
      clone.meshList = new List<Mesh>();
      foreach (Mesh mesh in meshList) {
        clone.meshList.Add(mesh.Clone(MechanicsNameToStay));
      }
      foreach (GeometryNode childNode in childNodes) {
        GeometryNode newChild = childNode.Clone(MechanicsNameToStay);
        clone.childNodes.Add(newChild);
        newChild.parent = clone;
      }
      clone.isVisible = isVisible;
      clone.modelMatrices = modelMatrices.Clone() as Matrix[];
      clone.noMatrixCache = noMatrixCache;
      clone.currentFrame = currentFrame;
      return clone;
    }

    /// <summary>
    /// Builds one node from an XML element, reading its child elements in document order; each
    /// transform multiplies onto the right of every frame matrix, so order matters. Animation data
    /// is looked up by a key made from this element's attribute, a separator and the child's
    /// attribute.
    /// </summary>
    internal static GeometryNode FromXml(XmlNode xmlNode, Dictionary<string, List<Mesh>> allMeshesSoFar,
      Dictionary<string, float[]> allAnimationsSoFar) {
      GeometryNode gNode = new GeometryNode();
      gNode.name = XmlHelper.GetXmlAttribute(xmlNode, StringDecoder.Strings.Decode("bgBhAG0AZQA="));
      foreach (XmlNode node in xmlNode) {
        string childName = XmlHelper.GetXmlAttribute(node, StringDecoder.Strings.Decode("cwBpAGQA"));
        childName = XmlHelper.GetXmlAttribute(xmlNode, StringDecoder.Strings.Decode("aQBkAA==")) +
          StringDecoder.Strings.Decode("LwA=") + childName;

        // The four suffixed keys are tried in order, each array giving one value per frame. The
        // unsuffixed key holds packed triples, so 30 floats give 10 frames.
        int animationLength = 0;
        if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBBAE4ARwBMAEUA")))
          animationLength = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBBAE4ARwBMAEUA")].Length;
        else if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBYAA==")))
          animationLength = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBYAA==")].Length;
        else if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBZAA==")))
          animationLength = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBZAA==")].Length;
        else if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBaAA==")))
          animationLength = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBaAA==")].Length;
        else if (allAnimationsSoFar.ContainsKey(childName))
          animationLength = allAnimationsSoFar[childName].Length / 3;

        if (animationLength > 0) {
          // A static node grows to the animation length by copying matrix 0 into each new slot. A
          // node that is already animated with a different count throws instead.
          if (gNode.modelMatrices.Length != animationLength) {
            if (gNode.modelMatrices.Length != 1)
              throw new InvalidOperationException(string.Concat(new object[] {
                StringDecoder.Strings.Decode("QwBvAGwAbABhAGQAYQAgAEEAbgBpAG0AYQB0AGkAbwBuACAARABhAHQAYQAgAHUAcwBlAHMAIABkAGkAZgBmAGUAcgBlAG4AdAAgAEYAcgBhAG0AZQAgAEMAbwB1AG4AdABzACAAZgBvAHIAIABhAG4AaQBtAGEAdABpAG8AbgAgAHAAYQByAHQAcwAuACAA"),
                animationLength,
                StringDecoder.Strings.Decode("IABmAHIAYQBtAGUAcwAgAGYAbwByACAA"),
                childName,
                StringDecoder.Strings.Decode("IABkAGUAZgBpAG4AZQBkACwAIABiAHUAdAAgAA=="),
                gNode.modelMatrices.Length,
                StringDecoder.Strings.Decode("IABwAHIAZQB2AGkAbwB1AHMAbAB5ACAAbwBjAGMAdQByAGUAZAA=") }));
            Array.Resize<Matrix>(ref gNode.modelMatrices, animationLength);
            for (int i = 1; i < animationLength; i++)
              gNode.modelMatrices[i] = gNode.modelMatrices[0];
          }

          // Animated transformations
          bool handled = false;
          string animatedNodeName = node.Name;
          if (animatedNodeName == StringDecoder.Strings.Decode("dAByAGEAbgBzAGwAYQB0AGUA")) {
            float[] transV = StringHelper.ConvertStringToFloatArray(node.InnerText);
            float[] animVX, animVY, animVZ;
            // Packed triples are split into three per-axis arrays. Otherwise each axis uses its
            // own array, or a single value from the element text. Indexing by modulo lets a single
            // value repeat across all frames.
            if (allAnimationsSoFar.ContainsKey(childName)) {
              float[] animV = allAnimationsSoFar[childName];
              animVX = new float[animV.Length / 3];
              animVY = new float[animV.Length / 3];
              animVZ = new float[animV.Length / 3];
              for (int i = 0; i < animVX.Length; i++) {
                animVX[i] = animV[i * 3];
                animVY[i] = animV[i * 3 + 1];
                animVZ[i] = animV[i * 3 + 2];
              }
            } else {
              if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBYAA==")))
                animVX = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBYAA==")];
              else
                animVX = new float[] { transV[0] };
              if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBZAA==")))
                animVY = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBZAA==")];
              else
                animVY = new float[] { transV[1] };
              if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBaAA==")))
                animVZ = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBaAA==")];
              else
                animVZ = new float[] { transV[2] };
            }
            for (int i = 0; i < gNode.modelMatrices.Length; i++) {
              gNode.modelMatrices[i] *= Matrix.Translate(animVX[i % animVX.Length],
                animVY[i % animVY.Length], animVZ[i % animVZ.Length]);
            }
            handled = true;
          } else if (animatedNodeName == StringDecoder.Strings.Decode("cgBvAHQAYQB0AGUA")) {
            float[] rotV = StringHelper.ConvertStringToFloatArray(node.InnerText);
            Vector3 rotationAxis = new Vector3(rotV[0], rotV[1], rotV[2]);
            if (allAnimationsSoFar.ContainsKey(childName + StringDecoder.Strings.Decode("LgBBAE4ARwBMAEUA"))) {
              float[] animA = allAnimationsSoFar[childName + StringDecoder.Strings.Decode("LgBBAE4ARwBMAEUA")];
              for (int i = 0; i < gNode.modelMatrices.Length; i++) {
                gNode.modelMatrices[i] *= Matrix.RotateRad(rotationAxis, MathHelper.DegToRad(animA[i]));
              }
              handled = true;
            }
          }
          if (!handled)
            throw new InvalidOperationException(
              StringDecoder.Strings.Decode("QQBuAGkAbQBhAHQAaQBvAG4AIABEAGEAdABhACAAZgBvAHUAbgBkACAAZgBvAHIAIABuAG8AZABlACAA") +
              node.Name + StringDecoder.Strings.Decode("IABpAG4AIAA=") + xmlNode.Name +
              StringDecoder.Strings.Decode("LgAgAE4AbwB0ACAAaQBtAHAAbABlAG0AZQBuAHQAZQBkAC8AcwB1AHAAcABvAHIAdABlAGQA"));
        } else {
          // With no animation data, the transform goes into every frame matrix so that all frames
          // share it. Unrecognized element names are ignored.
          string nodeName = node.Name;
          if (nodeName == StringDecoder.Strings.Decode("dAByAGEAbgBzAGwAYQB0AGUA")) {
            float[] transV = StringHelper.ConvertStringToFloatArray(node.InnerText);
            for (int i = 0; i < gNode.modelMatrices.Length; i++) {
              gNode.modelMatrices[i] *= Matrix.Translate(transV[0], transV[1], transV[2]);
            }
          } else if (nodeName == StringDecoder.Strings.Decode("cgBvAHQAYQB0AGUA")) {
            float[] rotV = StringHelper.ConvertStringToFloatArray(node.InnerText);
            for (int i = 0; i < gNode.modelMatrices.Length; i++) {
              gNode.modelMatrices[i] *= Matrix.RotateRad(new Vector3(rotV[0], rotV[1], rotV[2]),
                MathHelper.DegToRad(rotV[3]));
            }
          } else if (nodeName == StringDecoder.Strings.Decode("cwBjAGEAbABlAA==")) {
            float[] scaleV = StringHelper.ConvertStringToFloatArray(node.InnerText);
            for (int i = 0; i < gNode.modelMatrices.Length; i++) {
              gNode.modelMatrices[i] *= Matrix.Scale(scaleV[0], scaleV[1], scaleV[2]);
            }
          } else if (nodeName == StringDecoder.Strings.Decode("bgBvAGQAZQA=")) {
            // Recursive call for a nested element. Parent links are set after the loop.
            gNode.childNodes.Add(FromXml(node, allMeshesSoFar, allAnimationsSoFar));
          } else if (nodeName == StringDecoder.Strings.Decode("aQBuAHMAdABhAG4AYwBlAF8AZwBlAG8AbQBlAHQAcgB5AA==")) {
            // Drops the first character of the attribute value and uses the rest as a key. The
            // mesh list from the dictionary is shared, not copied, and a missing key throws
            // KeyNotFoundException.
            string meshId = XmlHelper.GetXmlAttribute(node, StringDecoder.Strings.Decode("dQByAGwA")).Substring(1);
            gNode.meshList = allMeshesSoFar[meshId];
          }
        }
      }
      for (int i = 0; i < gNode.childNodes.Count; i++) {
        gNode.childNodes[i].parent = gNode;
      }
      return gNode;
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes meshes and child nodes recursively, then empties both lists. The finalizer passes
    /// false and therefore does nothing.
    /// </summary>
    private void Dispose(bool disposing) {
      if (!disposing)
        return;
      for (int i = 0; i < meshList.Count; i++) {
        meshList[i].Dispose();
      }
      meshList.Clear();
      for (int i = 0; i < childNodes.Count; i++) {
        childNodes[i].Dispose();
      }
      childNodes.Clear();
    }

    ~GeometryNode() {
      Dispose(false);
    }

    /// <summary>
    /// Writes fields in the order Load reads them: name, matrix count and matrices, flag, mesh
    /// names, child count, then each child recursively. Meshes are stored by name only.
    /// </summary>
    internal void Save(BinaryWriter writer) {
      writer.Write(name);
      writer.Write(modelMatrices.Length);
      for (int i = 0; i < modelMatrices.Length; i++) {
        modelMatrices[i].Save(writer);
      }
      writer.Write(noMatrixCache);
      writer.Write(meshList.Count);
      for (int i = 0; i < meshList.Count; i++) {
        writer.Write(meshList[i].name);
      }
      writer.Write(childNodes.Count);
      for (int i = 0; i < childNodes.Count; i++) {
        childNodes[i].Save(writer);
      }
    }

    /// <summary>
    /// Clears the cache and frame, so GenerateMatrixCache has to run again. Each stored name adds
    /// every mesh in the list with that name; a name with no match adds nothing.
    /// </summary>
    internal void Load(BinaryReader reader, GeometryNode parentNode, List<Mesh> meshes) {
      currentFrame = 0;
      cachedMatrices = null;
      cachedParent = null;
      parent = parentNode;
      name = reader.ReadString();
      int amCount = reader.ReadInt32();
      modelMatrices = new Matrix[amCount];
      for (int i = 0; i < amCount; i++) {
        modelMatrices[i].Load(reader);
      }
      noMatrixCache = reader.ReadBoolean();
      int mlCount = reader.ReadInt32();
      meshList.Clear();
      for (int i = 0; i < mlCount; i++) {
        string meshName = reader.ReadString();
        foreach (Mesh mesh in meshes) {
          if (mesh.name == meshName)
            meshList.Add(mesh);
        }
      }
      int cnCount = reader.ReadInt32();
      childNodes.Clear();
      for (int i = 0; i < cnCount; i++) {
        GeometryNode childNode = new GeometryNode();
        childNode.Load(reader, this, meshes);
        childNodes.Add(childNode);
      }
    }
  }

  /// <summary>
  /// Queues geometries with screen rectangles during a frame and draws them all in one pass in
  /// Render, which then empties the queue.
  /// </summary>
  public class GeometryRenderOnScreenManager {
    private static List<RenderItem> renderList = new List<RenderItem>();
    public static bool bForceFixedFunction;
    private static Game.BaseGame.RenderDelegate renderDelegate;

    public static void Add(Geometry geo, Rectangle disp_rect) {
      RenderItem item = new RenderItem();
      item.geo = geo;
      item.dispRect = disp_rect;
      renderList.Add(item);
    }

    public static void Update() {
    }

    /// <summary>
    /// Clears only the depth buffer, so the draws overlay the current image. It swaps in a fixed
    /// light direction and a camera at (0,0,2), renders, restores both, resets the viewport to the
    /// full window and drops the queue.
    /// </summary>
    public static void Render() {
      Graphic.GLHelper.ClearScreenDepthOnly();
      Vector3 backup = Game.BaseGame.lightDirection;
      Game.BaseGame.lightDirection = new Vector3(1, 1, -1).Normalize();
      Vector3 posBackup = Graphic.GLHelper.camera.pos;
      Vector3 rotBackup = Graphic.GLHelper.camera.rot;
      Graphic.GLHelper.camera.Set(new Vector3(0, 0, 2), new Vector3(0, 0, 0));
      if (renderDelegate == null)
        renderDelegate = new Game.BaseGame.RenderDelegate(RenderAll);
      Game.BaseGame.RenderAsFlat(renderDelegate);
      Graphic.GLHelper.camera.Set(posBackup, rotBackup);
      Game.BaseGame.lightDirection = backup;
      OpenGL.OpenGL.glViewport(0, 0, Game.BaseGame.Width, Game.BaseGame.Height);
      renderList.Clear();
    }

    public static void RenderRTs() {
    }

    public static void Clear() {
      renderList.Clear();
    }

    private static void RenderAll() {
      for (int i = 0; i < renderList.Count; i++) {
        RenderItem render = renderList[i];
        // Flips Y, since the viewport origin is at the bottom left. For example, with a window
        // height of 600, a rectangle at Y=100 with height 200 gets a bottom of 300.
        OpenGL.OpenGL.glViewport(render.dispRect.X,
          Game.BaseGame.Height - render.dispRect.Y - render.dispRect.Height,
          render.dispRect.Width, render.dispRect.Height);
        // Scales the geometry by 1.8 and moves it back by 0.5 to frame it in front of the fixed
        // camera. The render manager then draws each item before the viewport changes.
        render.geo.Render(Matrix.Scale(1.8f) * Matrix.Translate(0, 0, -0.5f));
        Graphic.RenderManager.Render(true, bForceFixedFunction);
      }
    }

    private class RenderItem {
      public Geometry geo;
      public Rectangle dispRect;
    }
  }
}
