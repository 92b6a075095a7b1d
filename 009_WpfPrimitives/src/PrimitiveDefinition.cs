/*
 * Serves as the serializable base for shape descriptions: a type tag that Primitive.Build switches
 * on, a name and a texture scale. Static helpers list the concrete definition types, create a
 * default definition per tag and check segment counts. The enum below supplies the tag values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;

namespace WpfPrimitives
{
    [Serializable]
    public class PrimitiveDefinition
    {
        /// <summary>
        /// Left unset here, so a plain PrimitiveDefinition carries Box, the enum's zero value; each
        /// shown subclass sets its own tag in every constructor.
        /// </summary>
        public PrimitiveType primitiveType;
        public string name = "";
        public Point textureScale = new Point(1,1);

        public PrimitiveDefinition()
        {
            textureScale.X = 1;
            textureScale.Y = 1;
        }

        /// <summary>
        /// Zero for the base; the shown subclasses return the radius of a sphere around their
        /// shape.
        /// </summary>
        public virtual double BoundingSphereRadius { get {
            return 0;
        }} 

        /// <summary>
        /// Returns a new list of the four concrete definition classes on each call.
        /// </summary>
        public static List<Type> KnownTypes()
        {
            var list = new List<Type>();
            list.Add(typeof(BoxDefinition));
            list.Add(typeof(SphereDefinition));
            list.Add(typeof(CylinderDefinition));
            list.Add(typeof(ConeDefinition));

            return list;
        }

        public static PrimitiveDefinition GetDefault(PrimitiveType inType)
        {
            if (inType == PrimitiveType.Box)
            {
                return new BoxDefinition() ;
            }                

            if (inType == PrimitiveType.Cylinder)
            {                
                    return new CylinderDefinition() ;
            }

            if (inType == PrimitiveType.Sphere)
            {
                return new SphereDefinition();
            }

            if (inType == PrimitiveType.Cone)
            {
                return new ConeDefinition();
            }
            // A tag without a matching definition class yields null.
            return null;
        }

        /// <summary>
        /// Box always passes; the other shapes pass only with more than three segments, so exactly
        /// 3 returns false. The cast throws when inType does not match the definition's runtime
        /// class.
        /// </summary>
        public static bool TessellationIsGood(PrimitiveDefinition primitiveDefinition, PrimitiveType inType)
        {
            if (inType == PrimitiveType.Box)
            {
                return true;
            }

            if (inType == PrimitiveType.Cylinder)
            {
                var cylinderDefinition = (CylinderDefinition) primitiveDefinition;

                if (cylinderDefinition.tessellation > 3)
                {
                    return true;
                }
            }

            if (inType == PrimitiveType.Sphere)
            {
                var sphereDefinition = (SphereDefinition) primitiveDefinition;

                if (sphereDefinition.tessellation > 3)
                {
                    return true;
                }
            }

            if (inType == PrimitiveType.Cone)
            {
                var coneDefinition = (ConeDefinition)primitiveDefinition;

                if (coneDefinition.tessellation > 3)
                {
                    return true;
                }
            }

            // Reached for an unmatched tag and for counts of 3 or fewer.
            return false;
        }
    }

    [Serializable]
    public enum PrimitiveType
    {
        Box,
        Cylinder,
        Sphere,
        Cone,
    }
}
