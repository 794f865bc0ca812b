using UnityEngine;

/// <summary>  
/// Can choice state for draw plane. the plane include Circle,Triangle,Square and Ring.
/// </summary>  
public enum PlaneState
{
    Triangle,
    Square,
    Circle,
    Ring
}
/// <summary>
/// Draws one flat mesh shape on this object at start, chosen by planeState.
/// </summary>
public class Test : MonoBehaviour {

    /// <summary>  
    /// You need Choice PlaneState for run show what PlaneState you like.
    /// </summary>  
    public PlaneState planeState;
    public Material mat;
    

	void Start () {
        switch (planeState)
        {
            case PlaneState.Triangle:
                DrawTriangle();
                break;
            case PlaneState.Square:
                DrawSquare();
                break;
            case PlaneState.Circle:
                DrawCircle(2,50,Vector3.zero);
                break;
            case PlaneState.Ring:
                DrawRing(2,5,50,Vector3.zero);
                break;
        }
	}
    /// <summary>  
    /// Build a Triangle.
    /// </summary>  
    void DrawTriangle()
    {
        // AddComponent adds a second MeshFilter if the object already has one, so each draw method
        // expects a bare object and is run only once.
        this.gameObject.AddComponent<MeshFilter>();//Add MeshFilter to Plane GameObject.  
        this.gameObject.AddComponent<MeshRenderer>();
        this.gameObject.GetComponent<MeshRenderer>().material = mat;

        // Reading .mesh gives this renderer its own mesh instance, so editing it leaves the shared
        // asset untouched.
        Mesh ms = this.GetComponent<MeshFilter>().mesh;
        ms.Clear();
        ms.vertices = new Vector3[]{
            new Vector3(0,0,0),  //Vertices 0  
            new Vector3(0,1,0),  //Vertices 1  
            new Vector3(1,1,0)   //Vertices 2  
        };
        // The vertex order 0,1,2 sets which side of the triangle faces the camera and is drawn.
        ms.triangles = new int[]{
            0,1,2               //Triangle 1, the numbers in this array is order of vertices that create Triangle.  
        };

    }

    /// <summary>  
    /// Build a Square.
    /// </summary>  
    void DrawSquare()
    {
        this.gameObject.AddComponent<MeshFilter>();//Add MeshFilter to Plane GameObject.  
        this.gameObject.AddComponent<MeshRenderer>();
        this.gameObject.GetComponent<MeshRenderer>().material = mat;

        Mesh ms = this.GetComponent<MeshFilter>().mesh;
        ms.Clear();

        //Set the tri position how you like, here use (0,0,0),(0,1,0),(1,1,0) and (1,0,0) to build a square.
        ms.vertices = new Vector3[]{ 
            new Vector3(0,0,0), //Vertices 0
            new Vector3(0,1,0), //Vertices 1
            new Vector3(1,1,0), //Vertices 2
            new Vector3(1,0,0)  //Vertices 3
        };
        // Both triangles share the 0-2 diagonal and keep the same winding, so the two halves face
        // the same way.
        ms.triangles = new int[]{
            0,1,2,              //Triangle 1, the numbers in this array is order of vertices that create Triangle1.  
            0,2,3               //Triangle 2, the numbers in this array is order of vertices that create Triangle2.  
        };
    }


    /// <summary>  
    /// Build a Circle.
    /// </summary>  
    /// <param name="radius">radius is Circle radius</param>  
    /// <param name="segments">The Circle is inscribed regular Polygon, segments is inscribed regular Polygon numbers. Therefore bigger segments number, circle more rounder, but will cosume much performance, So you need make balance between performance and visual effects.</param>  
    /// <param name="centerCircle">centerCircle is position for Circle center.</param>  
    void DrawCircle(float radius, int segments, Vector3 centerCircle)
    {
        this.gameObject.AddComponent<MeshFilter>();//Add MeshFilter to Plane GameObject.  
        this.gameObject.AddComponent<MeshRenderer>();
        this.gameObject.GetComponent<MeshRenderer>().material = mat;

        // Index 0 is the centre and 1..segments lie on the rim; with segments 50 there are 51
        // vertices and 150 triangle indices.
        Vector3[] vertices = new Vector3[segments + 1];
        vertices[0] = centerCircle;
        // Each step is 2π/segments radians; segments must be at least 1, since 0 divides by zero.
        float angle = Mathf.PI * 2/ segments;
        float radian = 0f;
        for (int i = 1; i < vertices.Length; i++)
        {
            float cosRadian = Mathf.Cos(radian);
            float sinRadian = Mathf.Sin(radian);
            // The rim takes its x and y from the centre but its z is always 0, whatever
            // centerCircle.z is.
            vertices[i] = new Vector3(cosRadian * radius + centerCircle.x, sinRadian * radius + centerCircle.y, 0);
            radian += angle;
        }
        
        int[] triangles = new int[segments * 3];
        int counter = 1;
        // Fills every fan triangle except the last: centre, next rim point, current rim point.
        for (int j = 1; j < triangles.Length-3; j+=3)
        {
            triangles[j - 1] = 0;
            triangles[j] = counter + 1;
            triangles[j + 1] = counter;
            counter++;
        }
        // The last triangle joins rim point 1 to rim point segments, closing the fan and keeping
        // the same winding as the others.
        triangles[triangles.Length - 3] = 0;
        triangles[triangles.Length - 2] = 1;
        triangles[triangles.Length - 1] = segments;
        Mesh ms= this.GetComponent<MeshFilter>().mesh;
        ms.Clear();
        ms.vertices=vertices;
        ms.triangles = triangles;
    }

    /// <summary>  
    /// Build a Ring.
    /// </summary>  
    /// <param name="radius">radius is Ring Outer radius</param>  
    /// <param name="innerRadius">innerRadius is Ring Inner radius</param>  
    /// <param name="segments">The Ring is inscribed regular Polygon, segments is inscribed regular Polygon numbers. Therefore bigger segments number, circle more rounder, but will cosume much performance, So you need make balance between performance and visual effects.</param>  
    /// <param name="centerCircle">centerCircle is position for Circle center.</param>  
    void DrawRing(float radius, float innerRadius, int segments, Vector3 centerCircle)
    {
        this.gameObject.AddComponent<MeshFilter>();//Add MeshFilter to Plane GameObject.  
        this.gameObject.AddComponent<MeshRenderer>();
        this.gameObject.GetComponent<MeshRenderer>().material = mat;
        // Even indices are inner rim points and odd ones outer points at the same angle; 50
        // segments give 100 vertices and 300 indices.
        Vector3[] vertices  = new Vector3[segments*2];
        float angle = Mathf.PI * 2 / segments;
        float radian = 0f; 
        for (int i = 0; i < vertices.Length; i += 2)
        {
            float cosRadian = Mathf.Cos(radian);
            float sinRadian = Mathf.Sin(radian);
            vertices[i] = new Vector3(cosRadian * innerRadius + centerCircle.x, sinRadian * innerRadius + centerCircle.y, 0);
            vertices[i + 1] = new Vector3(cosRadian * radius + centerCircle.x, sinRadian * radius + centerCircle.y, 0);
            radian += angle;
        }

        int[] triangles = new int[segments*2*3];
        int innerIndex = 0; 
        int j = 0;
        while (j < triangles.Length) //We create 2 tri by follwoing formula.
        {
            triangles[j] = innerIndex; //inner point.
            // Taking the index modulo the vertex count wraps the last quad back to the first two
            // vertices, closing the ring.
            triangles[j + 1] = (innerIndex + 1) % vertices.Length; //Outer point.
            triangles[j + 2] = (innerIndex + 3) % vertices.Length; //Next outer point by clockwise.

            // Second triangle of the quad: inner, next outer, next inner, with the same winding as
            // the first.
            triangles[j + 3] = innerIndex;
            triangles[j + 4] = (innerIndex + 3) % vertices.Length; //Next outer point by clockwise .
            triangles[j + 5] = (innerIndex + 2) % vertices.Length; //Next inner point by clockwise . 

            j += 6;
            innerIndex += 2;
        }

        Mesh ms = this.GetComponent<MeshFilter>().mesh;
        ms.Clear();
        ms.vertices = vertices;
        ms.triangles = triangles;
    }



}
