namespace MagneticScrollView
{
    using System;
    using UnityEngine;

    /// <summary>
    /// this class gives us some utility methods to avoid memleaks because Unity does
    /// not provide them
    /// </summary>
    public static class SafeOperations
    {
        /// <summary>
        /// safe instantiation of a Gameobject
        /// </summary>
        /// <param name="name">GameObject's name</param>
        /// <returns>a refrence to instantiated object</returns>
        public static GameObject NewGameObject(string name)
        {
            // An empty type array takes the components branch with nothing extra added, and a null
            // parent leaves the object at the scene root.
            return NewGameObject(name, null, new Type[0]);
        }

        /// <summary>
        /// safe instantiation of a Gameobject with specific parent
        /// </summary>
        /// <param name="name">GameObject's name</param>
        /// <param name="parent">GameObject's parent</param>
        /// <returns>a refrence to instantiated object</returns>
        public static GameObject NewGameObject(string name, Transform parent)
        {
            // A null components array takes the name-only constructor branch below.
            return NewGameObject(name, parent, null);
        }

        /// <summary>
        /// safe instantiation of a Gameobject with specific components
        /// </summary>
        /// <param name="name">GameObject's name</param>
        /// <param name="components">GameObject's components</param>
        /// <returns>a refrence to instantiated object</returns>
        public static GameObject NewGameObject(string name, params Type[] components)
        {
            return NewGameObject(name, null, components);
        }

        /// <summary>
        /// safe instantiation of a Gameobject with specific components and parent
        /// </summary>
        /// <param name="name">GameObject's name</param>
        /// <param name="parent">GameObject's parent</param>
        /// <param name="components">GameObject's components</param>
        /// <returns>a refrence to instantiated object</returns>
        public static GameObject NewGameObject(string name, Transform parent, params Type[] components)
        {
            GameObject newGameObject;

            if (components != null)
            {
                newGameObject = new GameObject(name, components);
            }
            else
            {
                newGameObject = new GameObject(name);
            }

            // Passing false keeps the local position, rotation and scale as they are, instead of
            // shifting them to preserve the world pose under the new parent.
            newGameObject.transform.SetParent(parent, false);

            return newGameObject;
        }

        /// <summary>
        /// safe instantiation of a references Gameobject
        /// </summary>
        /// <param name="target">target GameObject</param>
        /// <returns>a refrence to instantiated object</returns>
        public static GameObject Instantiate(GameObject target)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(target);
            return gameObject;
        }

        /// <summary>
        /// safe instantiation of a references Gameobject with a specific parent
        /// </summary>
        /// <param name="target">target GameObject</param>
        /// <param name="parent">GameObject's parent</param>
        /// <returns>a refrence to instantiated object</returns>
        public static GameObject Instantiate(GameObject target, Transform parent)
        {
            GameObject gameObject = Instantiate(target);
            // As above, the clone keeps its prefab-local values under the new parent, which is
            // what UI elements placed by a layout expect.
            gameObject.transform.SetParent(parent, false);

            return gameObject;
        }

        /// <summary>
        /// safe destroyal of a referenced UnityEngine.Object
        /// </summary>
        /// <param name="obj"></param>
        public static void Destroy(UnityEngine.Object obj)
        {
            // Unity defers the actual destruction to the end of the current frame, so the object
            // is still reachable until then.
            UnityEngine.Object.Destroy(obj);
        }

        /// <summary>
        /// extension method to GameObject to add a specific component
        /// </summary>
        /// <typeparam name="T">desired component type</typeparam>
        /// <param name="gameObject">target GameObject</param>
        /// <returns></returns>
        public static T SafeAddComponent<T>(this GameObject gameObject) where T : Component
        {
            return gameObject.AddComponent<T>();
        }
    }
}
