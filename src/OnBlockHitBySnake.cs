/*
 * Turns a snake's collision with a block into one or more hits spread over time. Each collision
 * runs in its own coroutine, so several can play out at once. The snake's LastVelocity is captured
 * at the start and passed to every hit. An 'OnDelayedCallerKilleveryCalled' message stops every
 * hit sequence running on this component.
 */
using System.Collections;
using UnityEngine;

public class OnBlockHitBySnake : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<Block, Snake, Vector2, Vector2>("OnBlockHitBySnake", Execute);

        Messenger.AddListener("OnDelayedCallerKilleveryCalled", () =>
        {
            StopAllCoroutines();
        });
    }

    void Execute(Block block, Snake snake, Vector2 contact, Vector2 velocity)
    {
        StartCoroutine(ExecuteCoroutine(block, snake, contact, velocity));
    }

    IEnumerator ExecuteCoroutine(Block block, Snake snake, Vector2 contact, Vector2 velocity)
    {
        Vector3 lastVelocity = snake.LastVelocity;

        // In fever mode the block's life is forced to 1 and it is hit once, and the snake keeps
        // its captured velocity without pausing.
        if (snake.FeverMode)
        {
            block.Life = 1;
            block.Hit(contact, lastVelocity, 1);

            snake.Velocity = lastVelocity;
            yield break;
        }
        
        // When the block has less life than the snake's level, the snake holds on the block and
        // delivers Level hits: one now, the rest 0.2 / Speed seconds apart. For example, Level 3
        // and Speed 2 hit at 0, 0.1 and 0.2 seconds.
        if (block.Life < snake.Level)
        {
            snake.Status = Snake.SnakeStatus.Hold;

            snake.targetBlock = block;

            // 블록이 부서지면 다시 움직임
            block.OnDestroyActions += () =>
            {
                // Runs with the block's destroy actions, clearing the target and sending the snake
                // on with the velocity it had before the hold.
                snake.targetBlock = null;

                snake.Velocity = lastVelocity;
                snake.Status = Snake.SnakeStatus.Active;

            };

            // 처음 한대 싸악 공격하고
            block.Hit(contact, lastVelocity, 1);

            // 다음 공격 부터는 짧은 시간 쿨타임을 가짐
            for (int i = 1; i < snake.Level; i++)
            {
                yield return new WaitForSeconds(0.2f / snake.Speed);
                block.Hit(contact, lastVelocity, 1);
            }
        }
        else
        {
            block.Hit(contact, lastVelocity, 1);

            // 이떼는 딜레이가 긴 상태로 만들어라

            // 시간 재기
            float tempTime = Time.time;
            float deltaTime = 0f;

            // 등급에 따른 전체 쿨시간
            float tempDelayTime = snake.Level / snake.Speed * 0.33f;

            // 대미지별 쿨시간
            float tempDelayTimePerHit = tempDelayTime / (snake.Level - 1);

            // 대미지
            int tempHit = snake.Level - 1;

            // Delivers Level - 1 further hits spread evenly over Level / Speed * 0.33 seconds by
            // adding up elapsed frame time. For example, Level 4 and Speed 1 give 1.32 seconds,
            // 0.44 seconds per hit, three hits. At Level 1 no extra hit is due, so the loop is
            // skipped.
            while (tempHit > 0)
            {
                // Several hits can fire in one frame when a long frame covers more than one
                // interval.
                while (deltaTime > tempDelayTimePerHit)
                {
                    deltaTime -= tempDelayTimePerHit;
                    tempHit--;

                    block.Hit(contact, lastVelocity, 1);
                }

                yield return new WaitForEndOfFrame();

                deltaTime += Time.time - tempTime;
                tempTime = Time.time;
            }
        }
    }
}
