/*
 * Detects hits on the character's collider. A collision with a floor- or obstacle-tagged collider
 * destroys any ObstacleBase, makes an explosion at the first contact point and costs a life. A
 * trigger touching an obstacle costs a life only when the character is not attacking.
 */
using UnityEngine;

public class CharacterHitDetector : MonoBehaviour {
    public bool isColliding;
    public bool isFloorColliding;
    public Character character;

    void Awake() {

    }


    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.collider.tag.Equals("floor") || collision.collider.tag.Equals("obstacle")) {
            // DestroyObstacle is given whether the character is attacking.
            if (collision.gameObject.GetComponent<ObstacleBase>()) {
                collision.gameObject.GetComponent<ObstacleBase>().DestroyObstacle(character.onAttack);
            }


			CreateExplotion(collision.contacts[0].point);
            character.loseLife();
        }
    }

    void OnTriggerEnter2D(Collider2D collider) {
        if (collider.tag.Equals("floor") || collider.tag.Equals("obstacle")) {
            if (collider.gameObject.GetComponent<ObstacleBase>()) {
                collider.gameObject.GetComponent<ObstacleBase>().DestroyObstacle(character.onAttack);
                // While attacking, the character passes through obstacles without losing a life.
                if(!character.onAttack)
                    character.loseLife();
            }
        }
    }

    // Update is called once per frame
    void Update() {
        // isColliding takes the flag's value and the flag is then cleared, so it must be set again
        // before the next Update for isColliding to stay true.
        if (isFloorColliding) {
            isColliding = true;
        } else {
            isColliding = false;
        }
        isFloorColliding = false;
    }

    public void CreateExplotion(Vector2 pos) {

        Transform explotion = Instantiate(character.explotionPrefab, pos, Quaternion.identity) as Transform;
        explotion.parent = null;
    }



}
