/*
 * Computes a width figure for a binary tree in two passes. A depth-first pass finds the deepest
 * level, then a breadth-first pass counts the nodes on that level. The answer is the larger of
 * that count and 2^(maxDepth-1), the node capacity of the deepest level.
 */
using System.Collections.Generic;

    public class TreeNode {
        public int val;
        public TreeNode left;
        public TreeNode right;
        public TreeNode(int x) { val = x; }
      }
 
    public class Solution {
        private int maxDepth = 0;
        private int lastWidth = 0;
        public int WidthOfBinaryTree(TreeNode root){
            // Resetting both fields lets one Solution instance be reused; dfs must run before bfs,
            // because bfs compares against maxDepth.
            maxDepth = 0;
            lastWidth = 0;
            dfs(root,maxDepth);
            bfs(root);
            // A null root leaves maxDepth at 0, so Pow gives 0.5, which casts to 0, and the result
            // is 0. Example: a root with a left child that has its own left child gives maxDepth
            // 3, one node on level 3 and a capacity of 4, so the result is 4.
            var normalDepth = (int)System.Math.Pow(2,maxDepth-1);
            var res = lastWidth > normalDepth ? lastWidth : normalDepth;
            return res;
        }
 
        /// <summary>
        /// 深度优先寻找最深处的深度
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="depth"></param>
        private void dfs(TreeNode tree,int depth){
            if(tree == null){
                return;
            }
            depth ++;
            maxDepth = depth >maxDepth ? depth : maxDepth;
            dfs(tree.left,depth);
            dfs(tree.right,depth);
        }
 
        /// <summary>
        /// 广度遍历 深度为maxDepth的最后节点个数，在WidthOfBinaryTree()统计
        /// </summary>
        /// <param name="tree"></param>
        private void bfs(TreeNode tree){
            if(tree == null){
                return;
            }
            Queue<TreeNode> queue = new Queue<TreeNode>();
            Queue<int> depths = new Queue<int>();
            queue.Enqueue(tree);
            // Depths travel in a parallel queue that is enqueued and dequeued in step with the
            // nodes.
            depths.Enqueue(1);
            while(queue.Count>0){
                TreeNode node = queue.Dequeue();
                int depth = depths.Dequeue();
                if(depth == maxDepth){
                    lastWidth ++;
                }
                TreeNode left = node.left;
                TreeNode right = node.right;
                if(left!=null){
                    depths.Enqueue(depth + 1);
                    queue.Enqueue(left);
                }
                if(right!=null){
                    depths.Enqueue(depth + 1);
                    queue.Enqueue(right);
                }
            }
        }
 
 
    }
