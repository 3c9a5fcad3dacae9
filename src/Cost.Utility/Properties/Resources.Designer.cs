namespace Cost.Utility.Properties
{
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Cost.Utility.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}
