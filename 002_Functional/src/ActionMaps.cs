/*
 * Runs an action on every element of an array or list, for its side effects only. The action can
 * also get one fixed extra argument, or the element at the same index of a second sequence.
 * Nothing is returned, so any result lives in what the action changes.
 */
using System.Collections.Generic;

namespace Functional
{
    public class ActionMaps
    {
        //Map an action to an array
        public static void Map<T>(T[] passMe1, System.Action<T> mapFunction)
        {
            for (var c = 0; c < passMe1.Length; c++)
            {
                mapFunction(passMe1[c]);
            }
        }

        /// <summary>
        /// passMe2 is passed unchanged to every call, so if it is a reference type, all calls share
        /// the same object.
        /// </summary>
        public static void Map<T1, T2>(T1[] passMe1, T2 passMe2, System.Action<T1, T2> mapFunction)
        {
            for (var c = 0; c < passMe1.Length; c++)
            {
                mapFunction(passMe1[c], passMe2);
            }
        }

        /// <summary>
        /// The loop length comes from passMe1 only. A shorter passMe2 throws
        /// IndexOutOfRangeException, and extra passMe2 elements are ignored.
        /// </summary>
        public static void MapTwoArrays<T1, T2>(T1[] passMe1, T2[] passMe2, System.Action<T1, T2> mapFunction)
        {
            for (var c = 0; c < passMe1.Length; c++)
            {
                mapFunction(passMe1[c], passMe2[c]);
            }
        }

        //Map an action to an list
        public static void Map<T>(List<T> modifyMe, System.Action<T> function)
        {
            for (var h = 0; h < modifyMe.Count; h++)
            {
                function(modifyMe[h]);
            }
        }

        public static void Map<T1, T2>(List<T1> passMe1, T2 passMe2, System.Action<T1, T2> function)
        {
            for (var c = 0; c < passMe1.Count; c++)
            {
                function(passMe1[c], passMe2);
            }
        }

        public static void MapTwoArrays<T1, T2>(List<T1> passMe1, List<T2> passMe2, System.Action<T1, T2> function)
        {
            // As with arrays, the count comes from passMe1; a shorter passMe2 throws
            // ArgumentOutOfRangeException from the list indexer.
            for (var c = 0; c < passMe1.Count; c++)
            {
                function(passMe1[c], passMe2[c]);
            }
        }
    }
}
