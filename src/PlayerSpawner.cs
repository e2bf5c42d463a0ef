/*
 * Spawns the saved car at load: Awake reads the selected index, instantiates that prefab at the
 * spawn point with the same index and points the RCC camera at it.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour {

    public GameObject[] _player_cars;
    public Transform[] _spawnPos;
    public int selectedCar;
    public RCC_Camera RccCamera;

    void Awake()
    {
        selectedCar = PlayerPrefs.GetInt(Constant.SelectedCar);
        SpawnPlayer(selectedCar);

    }

    public void SpawnPlayer(int SelectedCar) {

        Instantiate(_player_cars[SelectedCar], _spawnPos[SelectedCar].position, _spawnPos[SelectedCar].rotation);
        RccCamera.SetCameraTarget();
    }

}
