# Command "Hoist serial": the parameter destination is set before this runs.
print(send("MESS_GETHOISTSERIAL", destination))
