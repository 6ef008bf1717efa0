/*
 * Scene-wide access point: Awake builds the starting grid and finds the Cinemachine brain on the
 * main camera, and the getters hand the active virtual camera and the grid's target group to other
 * scripts.
 */
using Cinemachine;
using UnityEngine;


    public class GameManagerScript : MonoBehaviour
    {

        [SerializeField]
        private GridManager gridManager;
        private CinemachineBrain camBrain;

        private static GameManagerScript instance;

        public static GameManagerScript getInstance()
        {
            return instance;
        }


        void Start()
        {
            // Set in Start, which runs after Awake, so getInstance returns null before then.
            instance = this;
        }



        private void Awake()
        {
            gridManager.GenerateStartGrid();
            if (camBrain == null)
            {
                camBrain = Camera.main.GetComponent<CinemachineBrain>();
                
            }

        }

        public CinemachineVirtualCamera getActiveCamera()
        {
            return camBrain.ActiveVirtualCamera as CinemachineVirtualCamera;
         
        }



        public CinemachineTargetGroup getGridTargetGroup()
        {
            return gridManager.getTargetGroup();
        }






}
