/*
 * On any trigger entry, notifies both controllers of a pickup, passing a point one unit above the
 * coin, then deactivates it.
 */
using UnityEngine;

public class Coin : BaseObstacle
{

    public void Eat()
    {
        GameSceneController.Instance.PlayCoinPickup();

        GameController.Instance.PlusCoin(new Vector3(transform.position.x, transform.position.y + 1));
        gameObject.SetActive(false);
    }

    protected override void OnTriggerEnter2D(Collider2D collider)
    {
        Eat();
    }
}
