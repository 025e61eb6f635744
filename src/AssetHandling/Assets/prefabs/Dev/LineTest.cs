using UnityEngine;

public class LineTest : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
        var lineDispenser = SingletonScene<VectrosityLineDispenser>.Instance;

        //white
        for (int i = 0; i < 10; i++)
        {
            var whiteLine = lineDispenser.GiveStandardLine();

            whiteLine.LineColor = Color.white;
            whiteLine.StartPoint = Vector3.zero;
            whiteLine.EndPoint= new Vector3(i, 0,5);
        }
        
        //black mirror 50% alpha
        for (int i = 0; i < 10; i++)
        {
            var blackLine = lineDispenser.GiveStandardLine();

            blackLine.LineColor = new Color(0,0,0,0.5f);
            blackLine.StartPoint = Vector3.zero;
            blackLine.EndPoint =  new Vector3(-i, 0,5);
        }

        //mirror alpha fading with alpha over distance
        for (int i = 0; i < 10; i++)
        {
            var line = lineDispenser.GiveWhiteShineThroughLine();

            line.StartPoint = Vector3.zero;
            line.EndPoint= new Vector3(i, 0,-5);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
