/*
 * Moves a ball back and forth between two points at a constant speed through its Rigidbody2D. It
 * heads first toward startPos, then alternates targets.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level25MoveBall : MonoBehaviour
    {
        [SerializeField] Transform ball;
        [SerializeField] Rigidbody2D balllRb;
        [SerializeField] Transform startPos;
        [SerializeField] Transform endPos;
        [SerializeField] Transform centerPos;
        [SerializeField] float moveSpeed;

        Vector3 direction;
        Transform destination;

        private void Start()
        {
            SetDestination(startPos);
        }

        private void FixedUpdate()
        {
            // Direction is fixed when a target is chosen, so each physics step moves the ball by
            // moveSpeed × fixedDeltaTime along that line.
            balllRb.MovePosition(ball.position + direction * moveSpeed * Time.fixedDeltaTime);

            // Switches targets once the ball is closer than one step. For example, moveSpeed 5 and
            // fixedDeltaTime 0.02 give a 0.1-unit threshold, which keeps the ball from
            // overshooting and reversing endlessly.
            if (Vector3.Distance(ball.position, destination.position) < moveSpeed * Time.fixedDeltaTime)
            {
                SetDestination(destination == startPos ? endPos : startPos);
            }
        }

        void SetDestination(Transform dest)
        {
            destination = dest;
            // Normalized so that speed depends only on moveSpeed and not on the distance to the
            // target.
            direction = (destination.position - ball.position).normalized;
        }

        private void OnDrawGizmos()
        {
            
        }
    }
}
