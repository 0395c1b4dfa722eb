namespace PANDA_3_I2C
{
    using System;
    
    /// <summary>
    ///   Resource Class fortypisiertes Ressourcenzugriff.
    /// </summary>
    // Von der StronglyTypedResourceBuilder-Klasse
    // über eine Ressourcen-Generator, wie ResGen oder Visual Studio, automatisch generiert.
    // Um dem Element eine Member hinzuzufügen oder zu enter, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str für einen Microsoft.NETMicro-Ressource in der Datei .cs / .ResX
    // direkt aus Ihrem Projekt neu.
    //
    internal class Resources
    {
        
        private static System.Resources.ResourceManager manager;
        
        /// <summary>
        ///   Gibt die Resource.ResourceManager zurück, das diese Klasse verwendet.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((manager == null))
                {
                    manager = new global::System.Resources.ResourceManager("PANDA_3_I2C.Resources", typeof(Resources).Assembly);
                }
                return manager;
            }
        }

        internal static string GetString(StringResources id)
        {
            return ((string)(global::Microsoft.SPOT.ResourceUtility.GetObject(ResourceManager, id)));
        }

        [Serializable]
        internal enum StringResources : short
        {
            String1 = 1228,
        }
    }
}
