// Stand-in for the Unity engine (not Unity's code): objects, components, prefabs and the frame loop,
// only what the game calls and what the start needs to play the engine's part.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
public class Object {
    public string name;
    internal bool destroyed;
    /// <summary>As in Unity, an object is true while it exists and is not destroyed.</summary>
    public static implicit operator bool(Object o){return o!=null&&!o.destroyed;}
    /// <summary>A live, active copy of the original's object at the scene's root, named "Name(Clone)"; references inside the copied objects point at the copies.</summary>
    public static T Instantiate<T>(T original) where T:Object{
        GameObject source=original as GameObject??((Component)(object)original).gameObject;
        Dictionary<object,object> copies=new Dictionary<object,object>();
        source.CopyInto(copies);
        foreach(object copy in copies.Values){
            for(System.Type type=copy.GetType();type!=typeof(Object);type=type.BaseType){
                foreach(FieldInfo field in type.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly)){
                    object value=field.GetValue(copy);
                    if(value!=null&&copies.ContainsKey(value)){field.SetValue(copy,copies[value]);}
                }
            }
            Transform transform=copy as Transform;
            if(transform!=null){transform.children=transform.children.ConvertAll(child=>(Transform)copies[child]);}
        }
        GameObject result=(GameObject)copies[source];
        result.name=source.name+"(Clone)";
        result.activeSelf=true;
        result.transform.parent=null;
        GameObject.sceneRoots.Add(result);
        result.Activate();
        return (T)copies[original];
    }
    internal Object Copy(){return (Object)MemberwiseClone();}
    /// <summary>Ends a GameObject: it leaves the scene.</summary>
    public static void Destroy(Object o){
        GameObject go=(GameObject)o;
        go.destroyed=true;
        go.transform.SetParent(null);
        GameObject.sceneRoots.Remove(go);
    }
}

public class GameObject : Object {
    /// <summary>The scene: its live root objects.</summary>
    public static List<GameObject> sceneRoots=new List<GameObject>();
    internal List<Component> components=new List<Component>();
    public bool activeSelf=true;
    public Transform transform;
    /// <summary>A new live object at the scene's root, or under parent.</summary>
    public GameObject(string name,Transform parent=null){
        this.name=name;
        transform=new RectTransform();
        transform.gameObject=this;
        components.Add(transform);
        if(parent==null){sceneRoots.Add(this);}else{transform.SetParent(parent);}
    }
    public bool activeInHierarchy{get{return activeSelf&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy);}}
    internal bool isLive{get{Transform root=transform;while(root.parent!=null){root=root.parent;}return sceneRoots.Contains(root.gameObject);}}
    public void SetActive(bool value){
        activeSelf=value;
        if(value){Activate();}
    }
    /// <summary>Wakes each behaviour of a live object that has become active.</summary>
    internal void Activate(){
        if(!isLive||!activeInHierarchy){return;}
        foreach(Component component in components.ToArray()){
            MonoBehaviour behaviour=component as MonoBehaviour;
            if(behaviour!=null&&!behaviour.awoken){behaviour.awoken=true;behaviour.Call("Awake",null);}
        }
        foreach(Transform child in transform.children.ToArray()){child.gameObject.Activate();}
    }
    internal void CopyInto(Dictionary<object,object> copies){
        GameObject copy=(GameObject)Copy();
        copies[this]=copy;
        copy.components=components.ConvertAll(component=>{Component c=(Component)component.Copy();copies[component]=c;return c;});
        foreach(Transform child in transform.children){child.gameObject.CopyInto(copies);}
    }
    public Component AddComponent(System.Type type){
        Component component=(Component)System.Activator.CreateInstance(type);
        component.gameObject=this;
        components.Add(component);
        Activate();
        return component;
    }
    public T AddComponent<T>() where T:Component{return (T)AddComponent(typeof(T));}
    public T GetComponent<T>(){return (T)(object)components.Find(component=>component is T);}
    /// <summary>The live active object of that name, or null.</summary>
    public static GameObject Find(string name){
        foreach(GameObject root in sceneRoots.ToArray()){
            GameObject found=root.FindActive(name);
            if(found!=null){return found;}
        }
        return null;
    }
    GameObject FindActive(string name){
        if(!activeSelf){return null;}
        if(this.name==name){return this;}
        foreach(Transform child in transform.children){
            GameObject found=child.gameObject.FindActive(name);
            if(found!=null){return found;}
        }
        return null;
    }
    /// <summary>Calls the method of that name, with value when it takes one, on each behaviour of this object.</summary>
    public void SendMessage(string methodName,object value){
        bool received=false;
        foreach(Component component in components.ToArray()){
            MonoBehaviour behaviour=component as MonoBehaviour;
            if(behaviour!=null&&behaviour.Call(methodName,value)){received=true;}
        }
        if(!received){Debug.Log("SendMessage "+methodName+" has no receiver!");}
    }
    internal void CollectActiveBehaviours(List<MonoBehaviour> list){
        if(!activeSelf){return;}
        foreach(Component component in components){
            if(component is MonoBehaviour){list.Add((MonoBehaviour)component);}
        }
        foreach(Transform child in transform.children){child.gameObject.CollectActiveBehaviours(list);}
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform{get{return gameObject.transform;}}
    public T GetComponent<T>(){return gameObject.GetComponent<T>();}
}

public class Transform : Component {
    public Transform parent;
    internal List<Transform> children=new List<Transform>();
    public Vector3 localScale=new Vector3(1,1,1);
    public void SetParent(Transform value){
        if(parent!=null){parent.children.Remove(this);}
        parent=value;
        if(value!=null){value.children.Add(this);GameObject.sceneRoots.Remove(gameObject);}
    }
    public int childCount{get{return children.Count;}}
    public Transform GetChild(int index){return children[index];}
    /// <summary>The child of that name, active or not.</summary>
    public Transform Find(string name){return children.Find(child=>child.gameObject.name==name);}
}

public class RectTransform : Transform {
    public Vector2 sizeDelta=new Vector2(100,100);
}

public class MonoBehaviour : Component {
    internal bool awoken,started;
    public static void print(object message){Debug.Log(message);}
    internal bool Call(string methodName,object value){
        MethodInfo method=GetType().GetMethod(methodName,BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
        if(method==null){return false;}
        method.Invoke(this,method.GetParameters().Length==0?null:new object[]{value});
        return true;
    }
    /// <summary>One frame: Start for each live active behaviour not yet started (those that Start creates too), then Update for each.</summary>
    public static void RunFrame(){
        for(List<MonoBehaviour> fresh=Live().FindAll(b=>!b.started);fresh.Count>0;fresh=Live().FindAll(b=>!b.started)){
            foreach(MonoBehaviour behaviour in fresh){behaviour.started=true;behaviour.Call("Start",null);}
        }
        foreach(MonoBehaviour behaviour in Live()){
            if(!behaviour.destroyed){behaviour.Call("Update",null);}
        }
        Input.keyUp=KeyCode.None;
    }
    static List<MonoBehaviour> Live(){
        List<MonoBehaviour> list=new List<MonoBehaviour>();
        foreach(GameObject root in GameObject.sceneRoots.ToArray()){root.CollectActiveBehaviours(list);}
        return list;
    }
}

public class Resources {
    /// <summary>"Prefab/.../Name" gives a prefab of the behaviour class Name, its public component fields filled with children named after them; any other path a sound under Resources/, or null.</summary>
    public static Object Load(string path){
        string name=Path.GetFileName(path);
        if(path.StartsWith("Prefab/")){
            GameObject prefab=new GameObject(name);
            GameObject.sceneRoots.Remove(prefab);
            AddFilled(prefab,typeof(Object).Assembly.GetType(name));
            return prefab;
        }
        string folder=Path.Combine(System.AppContext.BaseDirectory,"Resources",Path.GetDirectoryName(path));
        if(!Directory.Exists(folder)||Directory.GetFiles(folder,name+".*").Length==0){return null;}
        AudioClip clip=new AudioClip();
        clip.name=name;
        return clip;
    }
    /// <summary>A button gets a child "Text"; a behaviour field's child starts inactive. An AudioSource is left empty: a prefab can't point at the scene's AudioPlayer.</summary>
    static Component AddFilled(GameObject go,System.Type type){
        Component component=go.AddComponent(type);
        if(type==typeof(UI.Button)){new GameObject("Text",go.transform).AddComponent<UI.Text>();}
        if(!(component is MonoBehaviour)){return component;}
        foreach(FieldInfo field in type.GetFields(BindingFlags.Instance|BindingFlags.Public)){
            if(!typeof(Component).IsAssignableFrom(field.FieldType)||field.FieldType==typeof(AudioSource)){continue;}
            GameObject child=new GameObject(field.Name,go.transform);
            child.activeSelf=!typeof(MonoBehaviour).IsAssignableFrom(field.FieldType);
            field.SetValue(component,AddFilled(child,field.FieldType));
        }
        return component;
    }
}
}
