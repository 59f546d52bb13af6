# two-storey example for the stand-in solver: [node] id,x,y,z,weight(kN)  [spring] id,node_i,node_j,kx,ky(kN/m)
[node]
1,0,0,0,0
2,4,0,0,0
3,0,0,2.8,60
4,4,0,2.8,60
5,0,0,5.6,40
6,4,0,5.6,40
[spring]
1,1,3,3000,3000
2,2,4,3000,3000
3,3,5,2000,2000
4,4,6,2000,2000
