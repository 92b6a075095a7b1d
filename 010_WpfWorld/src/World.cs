/*
 * Turns a WorldData into a list of positioned models and groups them for display. BuildWorld first
 * rebuilds every material group and mesh, since neither is serialized. Then, for each placed
 * definition, it finds the primitive and material by name. It skips the definition when the
 * primitive is unknown, falls back to the default texture from the application folder when the
 * material is unknown, and applies the position transform. BuildModel then adds the models to a
 * new Model3DGroup through ActionMaps.Map, so BuildWorld must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Wpf3D;
using WpfPrimitives;
using Functional;

namespace WpfWorld
{
	public class World
	{
		public List<Model3D> models = new List<Model3D>();

		MaterialGroup defaultTexture;

        public World()
        {
            SetDefaultTexture();
        }

        public void SetDefaultTexture()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory + "defaultTexture.jpg";
            defaultTexture = MaterialHelper.TextureToMaterial(path);
        }

		public void BuildWorld(WorldData worldData)
		{
            // A fresh list means repeated builds replace earlier models instead of adding to them.
            models = new List<Model3D>();

			for (int i=0; i<worldData.materialInstantiables.Count; i++)
			{
				worldData.materialInstantiables[i].BuildMaterialGroup();
			}

            for (int i = 0; i < worldData.primitiveInstantiables.Count; i++)
            {
                worldData.primitiveInstantiables[i].RebuildMesh();
            }

            for (int i=0; i < worldData.positionedMaterialedDefinitions.Count; i++)
            {
 				// An instance with an unknown primitive name has no mesh, so it is skipped.
 				PrimitiveInstantiable primitive = PositionedMaterialedDefinition.NameToPrimitive(worldData.primitiveInstantiables, worldData.positionedMaterialedDefinitions[i].primitiveName);
 				if (primitive == null)
 				{
 					continue;
 				}
 				MeshGeometry3D meshGeometry3D = primitive.mesh;

                GeometryModel3D model;
				MaterialInstantiable material3 = PositionedMaterialedDefinition.NameToMaterial(worldData.materialInstantiables, worldData.positionedMaterialedDefinitions[i].materialName);
				
                if (material3 == null)
                {
                    model = MaterialHelper.CreateBackMaterialedModel(meshGeometry3D, defaultTexture);
                }

                else
                {
                    // Instances that share a material name share one MaterialGroup object.
                    model = MaterialHelper.CreateBackMaterialedModel(meshGeometry3D, material3.materialGroup);
                }

				model.Transform = PositionAttitude.PositionAttitudeToMatrix(worldData.positionedMaterialedDefinitions[i].positionAttitude);

				models.Add(model);
            }
        }

		public Model3D BuildModel()
		{
			Model3DGroup group = new Model3DGroup();

			ActionMaps.Map<Model3D>(models, x => group.Children.Add(x));

			return group;
		}
	}
}
