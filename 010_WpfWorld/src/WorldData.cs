/*
 * Serializable container for a whole scene, in which placed instances refer to materials and
 * primitives by name and World.BuildWorld resolves those names against the two lists.
 */
using System;
using System.Collections.Generic;
using WpfPrimitives;
using Wpf3D;

namespace WpfWorld
{
	[Serializable]
	public class WorldData
    {
		public List<PositionedMaterialedDefinition> positionedMaterialedDefinitions = new List<PositionedMaterialedDefinition>();
		public List<String> texturePaths = new List<String>();
		public List<MaterialInstantiable> materialInstantiables = new List<MaterialInstantiable>();
        public List<PrimitiveInstantiable> primitiveInstantiables = new List<PrimitiveInstantiable>();
        public int primitiveCounter = 0;
    }
}
