/*
 * Shows a framerate in a GUIText, recomputed about every 0.5 s as the frames counted divided by
 * the time accumulated.
 */
using UnityEngine;


[System.Serializable]
public class fps : MonoBehaviour {
	
	//Variables
	public int m_frameCounter;
	public float m_timeCounter;
	public float m_lastFramerate;
	public float m_refreshTime;
	public string apiv;
	
	public GUIText fpsout;

	public void Start () {
		
		m_frameCounter=0;
	    m_timeCounter=0;
	    m_lastFramerate=0;
	    m_refreshTime=0.5f;

	}
	
		public void Update(){
			
			
			if(m_timeCounter >= m_refreshTime)
		    {
		        // For example, 30 frames over 0.5 s gives 60. The frame that does the refresh is
		        // not counted.
		        m_lastFramerate = m_frameCounter/m_timeCounter;
		        m_frameCounter = 0;
		        m_timeCounter = 0; 
		    }
		 
		    else
		    {
		         m_timeCounter+=Time.deltaTime;
		         m_frameCounter++;
		    }
			
				fpsout.text=""+m_lastFramerate;
	}




}
