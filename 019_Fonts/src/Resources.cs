/*
 * Gives typed access to the assembly's embedded resources: a ResourceManager created lazily on
 * first use, and enum ids that GetFont and GetString pass to ResourceUtility.GetObject before
 * casting the result.
 */
namespace Fonts
{
    using System;
    using System.Resources;
    using Microsoft.SPOT;

    internal class Resources
    {
        private static ResourceManager manager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Built on first access; every later call returns the same instance.
                if( manager == null )
                {
                    manager = new ResourceManager( "Fonts.Resources", typeof( Resources ).Assembly );
                }
                return manager;
            }
        }


        [Serializable]
        internal enum StringResources : short
        {
            String1 = 1228,
        }

        /// <summary>
        /// Each member's value is the id passed to the resource lookup.
        /// </summary>
        [Serializable]
        internal enum FontResources : short { NinaB = 18060, PerpetuaOblique = 31309, }

        /// <summary>
        /// The cast fails if the object stored under the id is not a Font.
        /// </summary>
        internal static Font GetFont( FontResources id ) { return (Font)ResourceUtility.GetObject( Resources.ResourceManager, id ); }
        internal static string GetString( StringResources id ) { return (string)ResourceUtility.GetObject( Resources.ResourceManager, id ); }
    }
}
