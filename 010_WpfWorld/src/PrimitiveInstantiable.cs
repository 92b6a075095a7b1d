/*
 * Serializable named primitive whose definition is saved but whose mesh is not, so RebuildMesh
 * must run after loading, as World.BuildWorld does, before the mesh is used.
 */
using System;
using WpfPrimitives;
using System.Windows.Media.Media3D;
using Wpf3D;

namespace WpfWorld
{
    [Serializable]
    public class PrimitiveInstantiable
    {
        public PrimitiveDefinition primitiveDefinition;

        [NonSerialized]
        public MeshGeometry3D mesh;

        public string name="";

        public CameraKeyed camera = new CameraKeyed();

        public PrimitiveInstantiable()
        {
            camera.orbitalDistance = 3;
        }

        public void RebuildMesh()
        {
            mesh = PrimitiveHelper.Build(primitiveDefinition);
        }
    }
}
