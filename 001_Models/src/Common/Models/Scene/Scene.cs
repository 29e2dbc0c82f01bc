/*
 * Holds a scene's indexed meshes through the base class, plus a legacy list of triangle objects;
 * GetInstance creates both lists empty, whereas a plain new Scene leaves the indexed list null.
 */
using Models.Scene;
using System;
using System.Collections.Generic;

namespace Models.Scene
{
    public sealed class Scene : SceneBase<ObjectWithIndixes3D>
    {
        [Obsolete]
        public List<Object3D> Objects { get; set; } = new List<Object3D>();
        public static Scene GetInstance()
        {
            return new Scene
            {
                Objects = new List<Object3D>(),
                ObjectWithIndixes3Ds = new List<ObjectWithIndixes3D>()
            };
        }

    }
}
